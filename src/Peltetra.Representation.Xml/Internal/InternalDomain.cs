namespace Peltetra.Representation.Xml.Internal
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// Internal representation of APV domain V1.1
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  [XmlType(TypeName = XmlTypeName.Domain)]
  public class InternalDomain
  {
    /// <summary>
    /// Domain name
    /// </summary>
    [XmlAttribute(AttributeName = XmlAttributeName.Name, Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = XmlDataType.String)]
    public string Name;

    /// <summary>
    /// List of type declarations
    /// </summary>
    [XmlElement(Type = typeof(InternalTypeDeclarationList), ElementName = XmlElementName.Types, IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalTypeDeclarationList Types;

    /// <summary>
    /// List of predicates
    /// </summary>
    [XmlElement(Type = typeof(InternalPredicateList), ElementName = XmlElementName.Predicates, IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalPredicateList Predicates;

    /// <summary>
    /// List of functions
    /// </summary>
    [XmlElement(Type = typeof(InternalFunctionList), ElementName = XmlElementName.Functions, IsNullable = false, Form =
     System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public InternalFunctionList Functions;

    /// <summary>
    /// List of operators
    /// </summary>
    [XmlElement(Type = typeof(InternalOperatorList), ElementName = XmlElementName.Operators, IsNullable = false, Form =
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
