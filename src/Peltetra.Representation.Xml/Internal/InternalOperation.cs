namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of oporation V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Operation)]
  public class InternalOperation
  {
    /// <summary>
    /// Operational symbol (required)
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Symbol, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationSymbol Symbol;

    /// <summary>
    /// List of operands (at least 1)
    /// </summary>
    [XmlElement(Type = typeof(InternalOperand), ElementName = XmlElementName.Operand, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalOperand> Operands;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalOperation()
    {
      Operands = new List<InternalOperand>();
    }
  }
}
