namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of function list V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.FunctionList)]
  public class InternalFunctionList
  {
    /// <summary>
    /// List of functions
    /// </summary>
    [XmlElement(Type = typeof(InternalSignature), ElementName = XmlElementName.Function, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InternalSignature> Elements;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalFunctionList()
    {
      Elements = new List<InternalSignature>();
    }
  }
}
