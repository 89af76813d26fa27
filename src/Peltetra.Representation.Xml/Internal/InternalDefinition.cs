namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of APV definition V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlRoot(ElementName = XmlElementName.Definition, IsNullable = false)]
  public class InternalDefinition
  {
    /// <summary>
    /// Domain of definition
    /// </summary>
    [XmlElement(Type = typeof(InternalDomain), ElementName = XmlElementName.Domain, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalDomain Domain;

    /// <summary>
    /// Problem of definition (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalProblem), ElementName = XmlElementName.Problem, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalProblem Problem;
  }
}
