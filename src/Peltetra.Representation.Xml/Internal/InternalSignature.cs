namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of signature V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Signature)]
  public class InternalSignature
  {
    /// <summary>
    /// Predicate or function name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// Optional list of parameters
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclaration), ElementName = XmlElementName.Parameter, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalObjectDeclaration> Parameters;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalSignature()
    {
      Parameters = new List<InternalObjectDeclaration>();
    }
  }
}
