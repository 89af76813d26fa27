namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of fact declaration V1.1
  /// </summary>
  [Serializable]
  [XmlType(TypeName = "factDeclaration")]
  [CLSCompliant(true)]
  public class InternalFactDeclaration
  {
    /// <summary>
    /// Predicate call (name and optional arguments)
    /// </summary>
    [XmlAttribute(AttributeName = "predicate", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Predicate;

    /// <summary>
    /// Name in external object mapping, or null
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// List of object declaration (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = "object", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
