namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of operator V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Operator)]
  public class InternalOperator
  {
    /// <summary>
    /// Operator name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// List of parameters (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalObjectDeclarationList), ElementName = XmlElementName.Parameters, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalObjectDeclarationList Parameters;

    /// <summary>
    /// List of fact declarations (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactDeclarationList), ElementName = XmlElementName.Facts, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactDeclarationList Facts;

    /// <summary>
    /// List of variables (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalVariableDeclarationList), ElementName = XmlElementName.Variables, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalVariableDeclarationList Variables;

    /// <summary>
    /// List of preconditions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = XmlElementName.Preconditions, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Preconditions;

    /// <summary>
    /// List of functional preconditions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = XmlElementName.FunctionalPreconditions, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperationList FunctionalPreconditions;

    /// <summary>
    /// List of deletion (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = XmlElementName.Deletions, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Deletions;

    /// <summary>
    /// List of additions (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalFactList), ElementName = XmlElementName.Additions, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFactList Additions;

    /// <summary>
    /// List of functional effect (optional, may be null)
    /// </summary>
    [XmlElement(Type = typeof(InternalOperationList), ElementName = XmlElementName.FunctionalEffects, IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
