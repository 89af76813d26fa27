namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of constant V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Constant)]
  public class InternalConstant
  {
    /// <summary>
    /// Constant value
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Value, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.Float)]
    public float Value;
  }
}
