/*
 * Public constants holding the element names of the XML domain and problem format. Most come in
 * singular and plural pairs, such as "fact" and "facts". XmlSignature uses Parameter to build
 * XPath steps for parameters. Because they are const, their values are compiled into every caller.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public static class XmlElementName
    {
        #region Fields

        public const string Object = "object";
        public const string Objects = "objects";

        public const string Fact = "fact";
        public const string Facts = "facts";

        public const string Variable = "variable";
        public const string Variables = "variables";

        public const string Constant = "constant";

        public const string Operation = "operation";

        public const string Operand = "operand";

        /// <summary>
        /// Type has the same text, "type", as XmlAttributeName.Type, so only context tells whether
        /// an element or an attribute is meant.
        /// </summary>
        public const string Type = "type";

        public const string Parameter = "parameter";
        public const string Parameters = "parameters";

        public const string Predicate = "predicate";
        public const string Function = "function";

        /// <summary>
        /// Functional variants sit beside the plain forms: preconditions beside
        /// functionalPreconditions, deletions and additions beside functionalEffects, and initial
        /// facts and goals beside their functional counterparts.
        /// </summary>
        public const string Preconditions = "preconditions";
        public const string FunctionalPreconditions = "functionalPreconditions";

        public const string Deletions = "deletions";
        public const string Additions = "additions";
        public const string FunctionalEffects = "functionalEffects";

        public const string Operator = "operator";

        public const string Target = "target";

        public const string InitialFacts = "initialFacts";
        public const string FunctionalInitializations = "functionalInitializations";
        
        public const string GoalFacts = "goalFacts";
        public const string FunctionalGoals = "functionalGoals";
        
        public const string Metric = "metric";

        public const string Domain = "domain";

        public const string Types = "types";
        public const string Predicates = "predicates";
        public const string Functions = "functions";
        public const string Operators = "operators";
        public const string Definition = "definition";

        public const string Problem = "problem";

        #endregion
    }
}
