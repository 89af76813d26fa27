namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of fact declaration list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.FactDeclarationList)]
  public class InternalFactDeclarationList
  {
    /// <summary>
    /// List of elements
    /// </summary>
    [XmlElement(Type = typeof(InternalFactDeclaration), ElementName = XmlElementName.Fact, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalFactDeclaration> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalFactDeclarationList()
    {
      Elements = new List<InternalFactDeclaration>();
    }
  }
}
