namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of operation list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.OperationList)]
  public class InternalOperationList
  {
    /// <summary>
    /// List of operations
    /// </summary>
    [XmlElement(Type = typeof(InternalOperation), ElementName = XmlElementName.Operation, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalOperation> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalOperationList()
    {
      Elements = new List<InternalOperation>();
    }
  }
}
