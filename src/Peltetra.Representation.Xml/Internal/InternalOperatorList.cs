namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of operator list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.OperatorList)]
  public class InternalOperatorList
  {
    /// <summary>
    /// List of operators
    /// </summary>
    [XmlElement(Type = typeof(InternalOperator), ElementName = XmlElementName.Operator, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalOperator> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalOperatorList()
    {
      Elements = new List<InternalOperator>();
    }
  }
}
