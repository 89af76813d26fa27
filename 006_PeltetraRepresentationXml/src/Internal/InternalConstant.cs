namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of constant V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "constant")]
  public class InternalConstant
  {
    /// <summary>
    /// Constant value
    /// </summary>
    [XmlAttribute(AttributeName = "value", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "float")]
    public float Value;
  }
}
