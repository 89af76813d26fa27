namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of variable declaration list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.VariableDeclarationList)]
  public class InternalVariableDeclarationList
  {
    /// <summary>
    /// List of variable declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalVariableDeclaration), ElementName = XmlElementName.Variable, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalVariableDeclaration> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalVariableDeclarationList()
    {
      Elements = new List<InternalVariableDeclaration>();
    }
  }
}
