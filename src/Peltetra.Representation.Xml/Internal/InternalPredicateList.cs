namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of predicate list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.PredicateList)]
  public class InternalPredicateList
  {
    /// <summary>
    /// List of predicates
    /// </summary>
    [XmlElement(Type = typeof(InternalSignature), ElementName = XmlElementName.Predicate, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalSignature> Elements;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public InternalPredicateList()
    {
      Elements = new List<InternalSignature>();
    }
  }
}
