namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of object declaration list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.ObjectDeclarationList)]
  public class InternalObjectDeclarationList
  {
    /// <summary>
    /// List of object declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclaration), ElementName = XmlElementName.Object, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalObjectDeclaration> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalObjectDeclarationList()
    {
      Elements = new List<InternalObjectDeclaration>();
    }
  }
}
