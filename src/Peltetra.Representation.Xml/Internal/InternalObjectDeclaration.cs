namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of object declaration V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.ObjectDeclaration)]
  public class InternalObjectDeclaration
  {
    /// <summary>
    /// Type name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Type, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Type;

    /// <summary>
    /// Object name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;
  }
}
