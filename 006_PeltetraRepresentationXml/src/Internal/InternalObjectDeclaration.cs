namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of object declaration V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "objectDeclaration")]
  public class InternalObjectDeclaration
  {
    /// <summary>
    /// Type name
    /// </summary>
    [XmlAttribute(AttributeName = "type", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Type;

    /// <summary>
    /// Object name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;
  }
}
