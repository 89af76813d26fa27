namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of APV problem V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "problem")]
  public class InternalProblem
  {
    /// <summary>
    /// Problem name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// Domain name
    /// </summary>
    [XmlAttribute(AttributeName = "domain", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Domain;

    /// <summary>
    /// List of object declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclarationList), ElementName = "objects", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalObjectDeclarationList Objects;

    /// <summary>
    /// List of facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactDeclarationList), ElementName = "facts", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactDeclarationList Facts;

    /// <summary>
    /// List of variables
    /// </summary>
    [XmlElement(Type = typeof(InternalVariableDeclarationList), ElementName = "variables", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalVariableDeclarationList Variables;

    /// <summary>
    /// List of initial facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = "initialFacts", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList InitialFacts;

    /// <summary>
    /// List of functional initializations
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = "functionalInitializations", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalInitializations;

    /// <summary>
    /// List of goal facts
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = "goalFacts", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList GoalFacts;

    /// <summary>
    /// List of functional goals
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = "functionalGoals", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalGoals;

    /// <summary>
    /// Metric (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalMetric), ElementName = "metric", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
