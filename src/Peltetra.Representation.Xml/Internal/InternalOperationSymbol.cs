/*
 * Enum of the symbols an XML operation can carry, in four groups: assignments, arithmetic,
 * comparisons and logical connectives. Each member's XmlEnum attribute ties it to one
 * XmlOperationSymbol constant, so XmlSerializer converts member and text in both directions.
 */
using System;
using System.Xml.Serialization;

namespace Peltetra.Representation.Xml.Internal
{
    #region InternalOperationSymbol

    [CLSCompliant(true)]
    [Serializable()]
    public enum InternalOperationSymbol
    {
        /// <summary>
        /// Assignment forms end in "=", such as "+=" for SumAssignment, while Equality serializes
        /// as "==".
        /// </summary>
        [XmlEnum(XmlOperationSymbol.Assignment)]
        Assignment,

        [XmlEnum(XmlOperationSymbol.SumAssignment)]
        SumAssignment,

        [XmlEnum(XmlOperationSymbol.SubtractionAssignment)]
        SubtractionAssignment,

        [XmlEnum(XmlOperationSymbol.MultiplicationAssignment)]
        MultiplicationAssignment,

        [XmlEnum(XmlOperationSymbol.DivisionAssignment)]
        DivisionAssignment,

        [XmlEnum(XmlOperationSymbol.Sum)]
        Sum,

        [XmlEnum(XmlOperationSymbol.Subtraction)]
        Subtraction,

        [XmlEnum(XmlOperationSymbol.Multiplication)]
        Multiplication,

        [XmlEnum(XmlOperationSymbol.Division)]
        Division,

        /// <summary>
        /// Comparisons serialize as letter codes, for example Inferiority as "lt" and
        /// NonInferiority as "gt=".
        /// </summary>
        [XmlEnum(XmlOperationSymbol.Inferiority)]
        Inferiority,

        [XmlEnum(XmlOperationSymbol.NonSuperiority)]
        NonSuperiority,

        [XmlEnum(XmlOperationSymbol.Equality)]
        Equality,

        [XmlEnum(XmlOperationSymbol.Inequality)]
        Inequality,

        [XmlEnum(XmlOperationSymbol.NonInferiority)]
        NonInferiority,

        [XmlEnum(XmlOperationSymbol.Superiority)]
        Superiority,

        [XmlEnum(XmlOperationSymbol.Conjunction)]
        Conjunction,

        [XmlEnum(XmlOperationSymbol.Disjunction)]
        Disjunction,
    }
    #endregion
}
