namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of operand V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Operand)]
  public class InternalOperand
  {
    /// <summary>
    /// Variable operand, or null
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = XmlElementName.Variable, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalNamed Variable;

    /// <summary>
    /// Constant operand, op null
    /// </summary>
    [XmlElement(Type = typeof(InternalConstant), ElementName = XmlElementName.Constant, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalConstant Constant;

    /// <summary>
    /// Operation, or null
    /// </summary>
    [XmlElement(Type = typeof(InternalOperation), ElementName = XmlElementName.Operation, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperation Operation;

    /// <summary>
    /// Operand type
    /// </summary>
    [XmlIgnore]
    public OperandType Type
    {
      get
      {
        if (Variable != null) return OperandType.Variable;
        if (Constant != null) return OperandType.Constant;
        if (Operation != null) return OperandType.Operation;
        return OperandType.Constant;
      }
    }
  }
}
