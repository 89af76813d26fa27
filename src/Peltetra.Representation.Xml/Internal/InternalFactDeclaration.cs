namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of fact declaration V1.1
  /// </summary>
  [Serializable]
  [XmlType(TypeName = XmlTypeName.FactDeclaration)]
  [CLSCompliant(true)]
  public class InternalFactDeclaration
  {
    /// <summary>
    /// Predicate call (name and optional arguments)
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Predicate, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Predicate;

    /// <summary>
    /// Name in external object mapping, or null
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// List of object declaration (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = XmlElementName.Object, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalNamed> Arguments;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalFactDeclaration()
    {
      Arguments = new List<InternalNamed>();
    }
  }
}
