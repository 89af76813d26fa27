namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of type declaration list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.TypeDeclarationList)]
  public class InternalTypeDeclarationList
  {
    /// <summary>
    /// List of type declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalTypeDeclaration), ElementName = XmlElementName.Type, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalTypeDeclaration> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalTypeDeclarationList()
    {
      Elements = new List<InternalTypeDeclaration>();
    }
  }
}
