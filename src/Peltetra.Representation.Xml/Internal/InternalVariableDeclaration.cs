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
  [XmlType(TypeName = XmlTypeName.VariableDeclaration)]
  public class InternalVariableDeclaration
  {
    /// <summary>
    /// Variable name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// FUnction name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Function, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Function;

    /// <summary>
    /// Function arguments (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = XmlElementName.Object, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
