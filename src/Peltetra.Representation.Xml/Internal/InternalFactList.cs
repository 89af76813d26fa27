namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of fact list V1.1
  /// </summary>
  [Serializable]
  [XmlType(TypeName = XmlTypeName.FactList)]
  [CLSCompliant(true)]
  public class InternalFactList
  {
    /// <summary>
    /// List of fact elements
    /// </summary>
    [XmlElement(Type = typeof(InternalNamed), ElementName = XmlElementName.Fact, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalNamed> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalFactList()
    {
      Elements = new List<InternalNamed>();
    }
  }
}
