namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of operator V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "operator")]
  public class InternalOperator
  {
    /// <summary>
    /// Operator name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// List of parameters (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclarationList), ElementName = "parameters", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalObjectDeclarationList Parameters;

    /// <summary>
    /// List of fact declarations (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactDeclarationList), ElementName = "facts", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactDeclarationList Facts;

    /// <summary>
    /// List of variables (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalVariableDeclarationList), ElementName = "variables", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalVariableDeclarationList Variables;

    /// <summary>
    /// List of preconditions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = "preconditions", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Preconditions;

    /// <summary>
    /// List of functional preconditions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = "functionalPreconditions", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalPreconditions;

    /// <summary>
    /// List of deletion (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = "deletions", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Deletions;

    /// <summary>
    /// List of additions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = "additions", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Additions;

    /// <summary>
    /// List of functional effect (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = "functionalEffects", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalEffects;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalOperator()
    {
      Parameters = new InternalObjectDeclarationList();
      Facts = new InternalFactDeclarationList();
      Variables = new InternalVariableDeclarationList();
      Preconditions = new InternalFactList();
      FunctionalPreconditions = new InternalOperationList();
      Deletions = new InternalFactList();
      Additions = new InternalFactList();
      FunctionalEffects = new InternalOperationList();
    }
  }
}
