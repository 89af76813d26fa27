namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of metric V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Metric)]
  public class InternalMetric
  {
    /// <summary>
    /// Metric type
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Type, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalMetricType Type;

    /// <summary>
    /// Metric operand
    /// </summary>
    [XmlElement(Type = typeof(InternalOperand), ElementName = XmlElementName.Target, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperand Target;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalMetric()
    {
      Target = new InternalOperand();
    }
  }
}
