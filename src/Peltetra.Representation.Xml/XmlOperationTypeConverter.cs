/*
 * Maps each operation symbol read from the XML form to the public operation type of the same name,
 * using one static switch with no shared state, so calls can come in any order. Seventeen symbols
 * have a matching member, and any other value falls back to assignment.
 */
using System;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
	/// <summary>
	/// <see cref="InternalOperationSymbol"/>' ın <see cref="OperationType"/> ' a çevrilmesini sağlar.
	/// </summary>
	[Serializable]
	internal static class XmlOperationTypeConverter
	{
        /// <summary>
		/// Verilen <see cref="InternalOperationSymbol"/> e karşılık gelen <see cref="OperationType"/> ı döndürür.
		/// </summary>
		/// <param name="operationSymbol">Verilen operator sembolü.</param>
		/// <returns>Geriye <see cref="OperationType"/> döndürür.</returns>
		internal static OperationType FromXml(InternalOperationSymbol operationSymbol)
		{
			// The mapping is one to one by name: five assignment kinds, four arithmetic
			// operations, six comparisons and two logical connectives. Adding a symbol to the
			// internal enum without adding a case here sends it to the default branch.
			switch (operationSymbol)
			{
                    case InternalOperationSymbol.Assignment:
                        return OperationType.Assignment;
                    case InternalOperationSymbol.SumAssignment:
                        return OperationType.SumAssignment;
                    case InternalOperationSymbol.SubtractionAssignment:
                        return OperationType.SubtractionAssignment;
                    case InternalOperationSymbol.MultiplicationAssignment:
                        return OperationType.MultiplicationAssignment;
                    case InternalOperationSymbol.DivisionAssignment:
                        return OperationType.DivisionAssignment;
                    case InternalOperationSymbol.Sum:
                        return OperationType.Sum;
                    case InternalOperationSymbol.Subtraction:
                        return OperationType.Subtraction;
                    case InternalOperationSymbol.Multiplication:
                        return OperationType.Multiplication;
                    case InternalOperationSymbol.Division:
                        return OperationType.Division;
                    case InternalOperationSymbol.Inferiority:
                        return OperationType.Inferiority;
                    case InternalOperationSymbol.NonSuperiority:
                        return OperationType.NonSuperiority;
                    case InternalOperationSymbol.Equality:
                        return OperationType.Equality;
                    case InternalOperationSymbol.Inequality:
                        return OperationType.Inequality;
                    case InternalOperationSymbol.NonInferiority:
                        return OperationType.NonInferiority;
                    case InternalOperationSymbol.Superiority:
                        return OperationType.Superiority;
                    case InternalOperationSymbol.Conjunction:
                        return OperationType.Conjunction;
                    case InternalOperationSymbol.Disjunction:
                        return OperationType.Disjunction;
                    // A value that names no member, such as an integer cast to the enum, returns
                    // Assignment instead of throwing. Callers therefore cannot tell such input
                    // apart from a real assignment symbol.
                    default:
                        return OperationType.Assignment;
			}
		}
    }
}
