namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of variable V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "variableDeclaration")]
  public class InternalVariableDeclaration
  {
    /// <summary>
    /// Variable name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// FUnction name
    /// </summary>
    [XmlAttribute(AttributeName = "function", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Function;

    /// <summary>
    /// Function arguments (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = "object", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalNamed> Arguments;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalVariableDeclaration()
    {
      Arguments = new List<InternalNamed>();
    }
  }
}
