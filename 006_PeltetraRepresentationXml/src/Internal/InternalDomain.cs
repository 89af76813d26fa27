namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of APV domain V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = "domain")]
  public class InternalDomain
  {
    /// <summary>
    /// Domain name
    /// </summary>
    [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
    public string Name;

    /// <summary>
    /// List of type declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalTypeDeclarationList), ElementName = "types", IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalTypeDeclarationList Types;

    /// <summary>
    /// List of predicates
    /// </summary>
    [XmlElement(Type = typeof(InternalPredicateList), ElementName = "predicates", IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalPredicateList Predicates;

    /// <summary>
    /// List of functions
    /// </summary>
    [XmlElement(Type = typeof(InternalFunctionList), ElementName = "functions", IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFunctionList Functions;

    /// <summary>
    /// List of operators
    /// </summary>
    [XmlElement(Type = typeof(InternalOperatorList), ElementName = "operators", IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalOperatorList Operators;

    /// <summary>
    /// Default constructor
    /// </summary>
    public InternalDomain()
    {
      Types = new InternalTypeDeclarationList();
      Predicates = new InternalPredicateList();
      Functions = new InternalFunctionList();
      Operators = new InternalOperatorList();
    }
  }
}
