/*
 * Internal constants naming the types of the XML format. Most come in pairs of a single form and a
 * list form, such as typeDeclaration and typeDeclarationList. Because they are const, their values
 * are compiled into each use.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [Serializable()]
    internal static class XmlTypeName
    {
        #region Properties

        public const string Named = "named";

        public const string ObjectDeclaration = "objectDeclaration";
        public const string ObjectDeclarationList = "objectDeclarationList";

        /// <summary>
        /// Facts have three names, factList, factDeclaration and factDeclarationList, whereas
        /// objects and variables have only a declaration form and a list form.
        /// </summary>
        public const string FactList = "factList";
        public const string FactDeclaration = "factDeclaration";
        public const string FactDeclarationList = "factDeclarationList";

        public const string VariableDeclaration = "variableDeclaration";
        public const string VariableDeclarationList = "variableDeclarationList";

        public const string Constant = "constant";
        public const string Operand = "operand";
        public const string Operation = "operation";
        public const string OperationList = "operationList";

        public const string TypeDeclaration = "typeDeclaration";
        public const string TypeDeclarationList = "typeDeclarationList";

        /// <summary>
        /// Signature has no list form; predicates and functions each get their own list name
        /// instead.
        /// </summary>
        public const string Signature = "signature";
        public const string PredicateList = "predicateList";
        public const string FunctionList = "functionList";

        public const string Operator = "operator";
        public const string OperatorList = "operatorList";

        public const string Metric = "metric";

        public const string Problem = "problem";

        public const string Domain = "domain";
        #endregion
    }
}
