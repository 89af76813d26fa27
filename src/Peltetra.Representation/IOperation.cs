/*
 * Defines operation nodes for numeric expressions: each has a kind and an operand list, and
 * operands may themselves hold operations, so assignments, arithmetic, comparisons and conjunction
 * or disjunction compose into trees with IOperand.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [Serializable]
    [CLSCompliant(true)]
    public enum OperationType
    {
        Assignment,
        SumAssignment,
        SubtractionAssignment,
        MultiplicationAssignment,
        DivisionAssignment,
        Sum,
        Subtraction,
        Multiplication,
        Division,
        Inferiority,
        NonSuperiority,
        Equality,
        Inequality,
        NonInferiority,
        Superiority,
        Conjunction,
        Disjunction
    };

    [CLSCompliant(true)]
    public interface IOperation<T>
    {
        OperationType Type { get; }
        int OperandCount { get; }

        IEnumerable<IOperand<T>> GetOperands();
    }

}
