namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of APV problem V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Problem)]
  public class InternalProblem
  {
    /// <summary>
    /// Problem name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// Domain name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Domain, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Domain;

    /// <summary>
    /// List of object declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclarationList), ElementName = XmlElementName.Objects, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalObjectDeclarationList Objects;

    /// <summary>
    /// List of facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactDeclarationList), ElementName = XmlElementName.Facts, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactDeclarationList Facts;

    /// <summary>
    /// List of variables
    /// </summary>
    [XmlElement(Type = typeof(InternalVariableDeclarationList), ElementName = XmlElementName.Variables, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalVariableDeclarationList Variables;

    /// <summary>
    /// List of initial facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = XmlElementName.InitialFacts, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList InitialFacts;

    /// <summary>
    /// List of functional initializations
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = XmlElementName.FunctionalInitializations, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalInitializations;

    /// <summary>
    /// List of goal facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = XmlElementName.GoalFacts, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList GoalFacts;

    /// <summary>
    /// List of functional goals
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = XmlElementName.FunctionalGoals, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalGoals;

    /// <summary>
    /// Metric (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalMetric), ElementName = XmlElementName.Metric, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalMetric Metric;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalProblem()
    {
      Objects = new InternalObjectDeclarationList();
      Facts = new InternalFactDeclarationList();
      Variables = new InternalVariableDeclarationList();
      InitialFacts = new InternalFactList();
      FunctionalInitializations = new InternalOperationList();
      GoalFacts = new InternalFactList();
      FunctionalGoals = new InternalOperationList();
    }
  }
}
