namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of type declaration V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "typeDeclaration")]
  public class InternalTypeDeclaration
  {
    /// <summary>
    /// Type name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// Parent name, o null
    /// </summary>
    [XmlAttribute(AttributeName = "parent", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Parent;
  }
}
