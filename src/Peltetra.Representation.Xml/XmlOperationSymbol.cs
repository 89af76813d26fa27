/*
 * Public text codes for operation symbols. InternalOperationSymbol's XmlEnum attributes take these
 * values, so changing a constant changes which XML is accepted and written.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public static class XmlOperationSymbol
    {
        #region Fields

        public const string Assignment = "=";
        public const string SumAssignment = "+=";
        public const string SubtractionAssignment = "-=";
        public const string MultiplicationAssignment = "*=";
        public const string DivisionAssignment = "/=";

        public const string Sum = "+";
        public const string Subtraction = "-";
        public const string Multiplication = "*";
        public const string Division = "/";

        /// <summary>
        /// Comparisons use letter codes with an optional "=" suffix: "lt=" means not greater and
        /// "gt=" means not less, while equality keeps "==" and "!=".
        /// </summary>
        public const string Inferiority = "lt";
        public const string NonSuperiority = "lt=";

        public const string Equality = "==";
        public const string Inequality = "!=";

        public const string NonInferiority = "gt=";
        public const string Superiority = "gt";

        public const string Conjunction = "and";
        public const string Disjunction = "or";

        #endregion
    }
}
