namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of named element V1.1
  /// </summary>
  [Serializable]
  [XmlType(TypeName = XmlTypeName.Named)]
  [CLSCompliant(true)]
  public class InternalNamed
  {
    /// <summary>
    /// Element name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;
  }
}
