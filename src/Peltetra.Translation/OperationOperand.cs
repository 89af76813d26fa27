/*
 * Turns one binary operation, with a left and a right operand, into objects: a folded constant, or
 * a condition, effect or function, each in two parallel families (the IAction* interfaces and the
 * plain ICondition, IEffect, IFunction). Each entry point dispatches on both operands' OperandType
 * and IsGlobalVariable to a private builder. That builder switches on the operation type and picks
 * a specialised class, often with separate classes for the constants 0 and 1. Operation operands
 * recurse into the child's entry points. Condition and function builders flag each local variable
 * index they read in conditionalVariables, and invalid input records a message and yields null or
 * 0.
 */
using System;
using Peltetra.Representation;
using Peltetra.Core;
using Peltetra.Functional;

namespace Peltetra.Translation
{
    /// <summary>
    /// Marked serializable, so an instance can go through .NET binary serialization together with
    /// the operand trees and message collections it references. Every type reachable from these
    /// fields must then be serializable too, or serialization fails at run time.
    /// </summary>
    [Serializable]
    internal sealed class OperationOperand<T> : Operand
    {
        /// <summary>
        /// Receives errors about the operation as a whole, always filed against _source. It is used
        /// when the operation type does not fit the requested kind, for example a comparison asked
        /// for as a function, or an arithmetic kind asked for as an effect.
        /// </summary>
        private readonly MessageCollection<IOperation<T>> _operationMessages;
        /// <summary>
        /// Representation node of this operation. Its only use here is as the location attached to
        /// messages added to _operationMessages.
        /// </summary>
        private readonly IOperation<T> _source;
        /// <summary>
        /// Kind of operation that every builder switches on. The same instance can be asked for a
        /// constant, condition, effect or function. Only a builder whose switch lists this kind
        /// produces a node; the others report an error and return null or 0.
        /// </summary>
        private readonly OperationType _operationType;
        /// <summary>
        /// Receives warnings and errors about the operands, such as a zero divisor, a neutral
        /// constant or an operand of the wrong type. Each one is filed against _leftOperandSource
        /// or _rightOperandSource, depending on which side caused it.
        /// </summary>
        private readonly MessageCollection<IOperand<T>> _operandMessages;
        /// <summary>
        /// Representation node of the left operand, used only to locate messages about that side.
        /// </summary>
        private readonly IOperand<T> _leftOperandSource;
        /// <summary>
        /// Left operand whose OperandType, IsGlobalVariable, VariableIndex, ConstantValue and
        /// builder methods drive every dispatch here. It may itself be an OperationOperand, which
        /// makes all the builders recursive over the expression tree.
        /// </summary>
        private readonly Operand _leftOperand;
        /// <summary>
        /// Representation node of the right operand, used only to locate messages about that side.
        /// </summary>
        private readonly IOperand<T> _rightOperandSource;
        /// <summary>
        /// Right operand, read the same way as _leftOperand. It may also be a nested operation,
        /// whose own builders are then called with the same arrays.
        /// </summary>
        private readonly Operand _rightOperand;

        /// <summary>
        /// Stores all eight references as given, without checks. The members that fold or build
        /// dereference both operands, so a null operand surfaces as a NullReferenceException only
        /// when one of them runs.
        /// </summary>
        internal OperationOperand(MessageCollection<IOperation<T>> operationMessages, IOperation<T> source, OperationType operationType, MessageCollection<IOperand<T>> operandMessages, IOperand<T> leftOperandSource, Operand leftOperand, IOperand<T> rightOperandSource, Operand rightOperand)
        {
            _operationMessages = operationMessages;
            _source = source;
            _operationType = operationType;
            _operandMessages = operandMessages;
            _leftOperandSource = leftOperandSource;
            _leftOperand = leftOperand;
            _rightOperandSource = rightOperandSource;
            _rightOperand = rightOperand;
        }

        /// <summary>
        /// Reports Constant only when both operands report Constant, so a parent treats this
        /// operation as foldable and reads ConstantValue instead of building a node. For 2 + 3 the
        /// parent sees Constant with value 5. Because the check recurses, (1 + 2) * 4 is also
        /// Constant, while (1 + v) * 4 stays Operation.
        /// </summary>
        internal override OperandType OperandType
        {
            get
            {
                // Defaults to Operation. A variable on either side, or a nested operation that
                // does not fold, keeps it there.
                OperandType operandType = OperandType.Operation;
                if ((_leftOperand.OperandType == OperandType.Constant) && (_rightOperand.OperandType == OperandType.Constant))
                {
                    operandType = OperandType.Constant;
                }
                return operandType;
            }
        }
        internal override OperationType OperationType
        {
            get
            {
                return _operationType;
            }
        }

        /// <summary>
        /// Folds the operation to one Single from its two constant operands. Each read re-runs
        /// every check and re-reads the children, so repeated reads, including reads by parents
        /// during dispatch and by builders, can append the same warnings again. On any error the
        /// value is 0.0f, so callers must consult the message collections rather than the number.
        /// </summary>
        internal override Single ConstantValue
        {
            get
            {
                // The left side is checked first. If neither side is constant, only the left error
                // is recorded before returning.
                if (_leftOperand.OperandType != OperandType.Constant)
                {
                    _operandMessages.AddSemanticError(_leftOperandSource, MessageCode.LeftOperandMustBeConstant);
                    // Returning 0.0f lets a folding parent carry on. If this operation is the
                    // parent's left operand, the parent then adds its own left-zero warning on top
                    // of this error.
                    return 0.0f;
                }
                else if (_rightOperand.OperandType != OperandType.Constant)
                {
                    // Reached only when the left side is constant, so the right-side error appears
                    // on its own.
                    _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustBeConstant);
                    return 0.0f;
                }
                // Reading a child's value recurses into that child's ConstantValue when it is a
                // nested constant operation, which can record the child's own warnings and errors
                // first.
                Single leftConstant = _leftOperand.ConstantValue;
                Single rightConstant = _rightOperand.ConstantValue;
                // A zero left operand draws a warning before the switch, for every operation kind.
                // This includes kinds that then fail in the default branch, so such an operation
                // gets both the warning and the error.
                if (leftConstant == 0.0f)
                {
                    _operandMessages.AddSemanticWarning(_leftOperandSource, MessageCode.LeftOperandShouldNotBeZero);
                }
                // The switch sees values that are already folded, so nested constant expressions
                // fold bottom-up. For example, (1 + 2) * 4 folds its left child to 3 and then
                // returns 12.
                switch (_operationType)
                {
                    // Example: 2 + 3 returns 5 with no message. 2 + 0 returns 2 with a right-zero
                    // warning, and 0 + 2 returns 2 with the left-zero warning from above.
                    case OperationType.Sum:
                        if (rightConstant == 0.0f)
                        {
                            _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                        }
                        return leftConstant + rightConstant;
                    // The left value is the minuend, so 5 - 2 returns 3 and 2 - 5 returns -3. A
                    // zero on the right only warns, so 5 - 0 returns 5.
                    case OperationType.Subtraction:
                        if (rightConstant == 0.0f)
                        {
                            _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                        }
                        return leftConstant - rightConstant;
                    // Multiplication warns on a zero right operand and on either operand being 1.
                    // For example, 1 * 4 warns on the left and returns 4, and 4 * 0 warns on the
                    // right and returns 0.
                    case OperationType.Multiplication:
                        if (rightConstant == 0.0f)
                        {
                            _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                        }
                        if (leftConstant == 1.0f)
                        {
                            _operandMessages.AddSemanticWarning(_leftOperandSource, MessageCode.LeftOperandShouldNotBeOne);
                        }
                        if (rightConstant == 1.0f)
                        {
                            _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                        }
                        return leftConstant * rightConstant;
                    // Division by zero is an error, not a warning, and short-circuits to 0.0f. So
                    // 6 / 0 records an error and returns 0, 6 / 3 returns 2, and 6 / 1 returns 6
                    // with a warning.
                    case OperationType.Division:
                        if (rightConstant == 0.0f)
                        {
                            _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                            return 0.0f;
                        }
                        // A one divisor only warns and the quotient is still computed. A one
                        // dividend draws no warning in this branch.
                        if (rightConstant == 1.0f)
                        {
                            _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                        }
                        return leftConstant / rightConstant;
                    // Comparison, assignment and logical kinds cannot be folded to a number. The
                    // error is filed against the operation rather than an operand, and the result
                    // is 0.0f.
                    default:
                        _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                        return 0.0f;
                }
            }
        }

        /// <summary>
        /// Builds an action condition that compares a constant on the left with a local variable on
        /// the right. The variable index is flagged before the switch, so it stays flagged even
        /// when the kind is rejected; an index past the array end throws IndexOutOfRangeException.
        /// The constant comes from ConstantValue, so a foldable sub-expression on the left is
        /// evaluated here.
        /// </summary>
        private IActionCondition GetActionConstantVariableCondition(Boolean[] conditionalVariables)
        {
            // Reading the constant may record folding messages when the left side is a nested
            // constant operation.
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            // The flag is set unconditionally, before any class is chosen.
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                // Example: 0 against variable 3 gives ActionZeroVariableInferiority(3), 1 gives
                // ActionOneVariableInferiority(3), and 2.5 gives
                // ActionConstantVariableInferiority(2.5, 3). The other ordered comparisons follow
                // the same zero, one or general pattern.
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroVariableInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableInferiority(variableIndex);
                    }
                    return new ActionConstantVariableInferiority(constant, variableIndex);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroVariableNonSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableNonSuperiority(variableIndex);
                    }
                    return new ActionConstantVariableNonSuperiority(constant, variableIndex);
                // For Equality and Inequality, 0 and 1 reuse the variable-first classes that
                // GetActionVariableConstantCondition returns for the variable compared with 0 or
                // 1. Both operand orders therefore yield the same node type, while other constants
                // keep a constant-first class.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroEquality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneEquality(variableIndex);
                    }
                    return new ActionConstantVariableEquality(constant, variableIndex);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroInequality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneInequality(variableIndex);
                    }
                    return new ActionConstantVariableInequality(constant, variableIndex);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroVariableNonInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableNonInferiority(variableIndex);
                    }
                    return new ActionConstantVariableNonInferiority(constant, variableIndex);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroVariableSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableSuperiority(variableIndex);
                    }
                    return new ActionConstantVariableSuperiority(constant, variableIndex);
                // Arithmetic, assignment and logical kinds are not comparisons. The error goes to
                // the operation messages and null is returned, so the caller receives no
                // condition.
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Same shape as GetActionConstantVariableCondition, but the right variable is an index
        /// into globalVariables, and the array is handed to each node together with that index.
        /// Nothing is flagged, because this file never flags global indexes in
        /// conditionalVariables.
        /// </summary>
        private IActionCondition GetActionConstantGlobalVariableCondition(Single[] globalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            // The same six comparison kinds are accepted, each with a zero, one and general class.
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroGlobalVariableInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableInferiority(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableInferiority(constant, variableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroGlobalVariableNonSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableNonSuperiority(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableNonSuperiority(constant, variableIndex, globalVariables);
                // As with local variables, Equality and Inequality against 0 or 1 reuse the
                // global-variable-first classes that GetActionGlobalVariableConstantCondition
                // builds.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroEquality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneEquality(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableEquality(constant, variableIndex, globalVariables);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroInequality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneInequality(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableInequality(constant, variableIndex, globalVariables);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroGlobalVariableNonInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableNonInferiority(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableNonInferiority(constant, variableIndex, globalVariables);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroGlobalVariableSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableSuperiority(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableSuperiority(constant, variableIndex, globalVariables);
                // A non-comparison kind yields null after an error on the operation, with no array
                // reference kept anywhere.
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares a constant on the left with the result of the operation on the right. The right
        /// operand's action function is built before the switch with the same arrays, so its flags
        /// and messages are recorded even when this kind is not a comparison. If the child fails,
        /// it returns null, and that null is what the constructor receives.
        /// </summary>
        private IActionCondition GetActionConstantResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            // Recursion point: the right child dispatches through its own GetActionFunction and
            // may descend further.
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroResultInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneResultInferiority(function);
                    }
                    return new ActionConstantResultInferiority(constant, function);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroResultNonSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneResultNonSuperiority(function);
                    }
                    return new ActionConstantResultNonSuperiority(constant, function);
                // Equality and Inequality against 0 or 1 reuse the result-first classes that
                // GetActionResultConstantCondition builds, since these two comparisons do not
                // depend on operand order.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroEquality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneEquality(function);
                    }
                    return new ActionConstantResultEquality(constant, function);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroInequality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneInequality(function);
                    }
                    return new ActionConstantResultInequality(constant, function);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroResultNonInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneResultNonInferiority(function);
                    }
                    return new ActionConstantResultNonInferiority(constant, function);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionZeroResultSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneResultSuperiority(function);
                    }
                    return new ActionConstantResultSuperiority(constant, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares two local variables. No constant specialisation exists here, so each comparison
        /// kind maps to exactly one class, with the indexes kept in left-right order. Example:
        /// variable 2 compared with variable 5 flags indexes 2 and 5 and passes (2, 5) to the node.
        /// </summary>
        private IActionCondition GetActionVariableVariableCondition(Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            // Both indexes are flagged before the switch, even if the kind is then rejected. When
            // both sides name the same index, the same entry is simply set twice.
            conditionalVariables[leftVariableIndex] = true;
            conditionalVariables[rightVariableIndex] = true;
            // Only the six comparison kinds are listed, so Conjunction or Disjunction between two
            // plain variables ends in the default error.
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionVariableVariableInferiority(leftVariableIndex, rightVariableIndex);
                case OperationType.NonSuperiority:
                    return new ActionVariableVariableNonSuperiority(leftVariableIndex, rightVariableIndex);
                case OperationType.Equality:
                    return new ActionVariableVariableEquality(leftVariableIndex, rightVariableIndex);
                case OperationType.Inequality:
                    return new ActionVariableVariableInequality(leftVariableIndex, rightVariableIndex);
                case OperationType.NonInferiority:
                    return new ActionVariableVariableNonInferiority(leftVariableIndex, rightVariableIndex);
                case OperationType.Superiority:
                    return new ActionVariableVariableSuperiority(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Left is a global variable and right is a local one. Only the right index is flagged, and
        /// the left index is a position in globalVariables, which the node receives alongside it.
        /// </summary>
        private IActionCondition GetActionGlobalVariableVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            // The left index is deliberately not flagged because it refers to globalVariables, not
            // to the local slots.
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionGlobalVariableVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new ActionGlobalVariableVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new ActionGlobalVariableVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new ActionGlobalVariableVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new ActionGlobalVariableVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new ActionGlobalVariableVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Mirror of GetActionGlobalVariableVariableCondition: the left local index is flagged, and
        /// the right index is a position in globalVariables.
        /// </summary>
        private IActionCondition GetActionVariableGlobalVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            // Flagged before the switch, so a rejected kind still leaves the flag set.
            conditionalVariables[leftVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionVariableGlobalVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new ActionVariableGlobalVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new ActionVariableGlobalVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new ActionVariableGlobalVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new ActionVariableGlobalVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new ActionVariableGlobalVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Both operands are global variables, so conditionalVariables is not needed and nothing is
        /// flagged. Both indexes are positions in the same globalVariables array.
        /// </summary>
        private IActionCondition GetActionGlobalVariableGlobalVariableCondition(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionGlobalVariableGlobalVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new ActionGlobalVariableGlobalVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new ActionGlobalVariableGlobalVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new ActionGlobalVariableGlobalVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new ActionGlobalVariableGlobalVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new ActionGlobalVariableGlobalVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares a local variable on the left with a constant on the right. The index is flagged
        /// first, the constant is folded through ConstantValue, and 0 and 1 select dedicated
        /// classes. Example: variable 3 against 1 with Superiority gives
        /// ActionVariableOneSuperiority(3), and against 7 it gives
        /// ActionVariableConstantSuperiority(3, 7).
        /// </summary>
        private IActionCondition GetActionVariableConstantCondition(Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            // The flag is set before the constant is examined and before the kind is checked.
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                // Unlike the constant-first builder, every kind here uses variable-first class
                // names, with the constant as the second argument of the general class.
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneInferiority(variableIndex);
                    }
                    return new ActionVariableConstantInferiority(variableIndex, constant);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroNonSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneNonSuperiority(variableIndex);
                    }
                    return new ActionVariableConstantNonSuperiority(variableIndex, constant);
                // These Equality and Inequality classes are the ones the constant-first builder
                // also returns for 0 and 1.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroEquality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneEquality(variableIndex);
                    }
                    return new ActionVariableConstantEquality(variableIndex, constant);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroInequality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneInequality(variableIndex);
                    }
                    return new ActionVariableConstantInequality(variableIndex, constant);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroNonInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneNonInferiority(variableIndex);
                    }
                    return new ActionVariableConstantNonInferiority(variableIndex, constant);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSuperiority(variableIndex);
                    }
                    return new ActionVariableConstantSuperiority(variableIndex, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable counterpart of GetActionVariableConstantCondition. It makes the same
        /// zero, one or general selection, passes the array to each node and flags nothing.
        /// </summary>
        private IActionCondition GetActionGlobalVariableConstantCondition(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            // The constant comes from ConstantValue, so a folded sub-expression on the right is
            // accepted here as a plain number.
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneInferiority(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantInferiority(variableIndex, constant, globalVariables);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroNonSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneNonSuperiority(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantNonSuperiority(variableIndex, constant, globalVariables);
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroEquality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneEquality(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantEquality(variableIndex, constant, globalVariables);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroInequality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneInequality(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantInequality(variableIndex, constant, globalVariables);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroNonInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneNonInferiority(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantNonInferiority(variableIndex, constant, globalVariables);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSuperiority(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantSuperiority(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares a local variable with the result of the operation on the right. The left index
        /// is flagged, then the right function is built, and both happen before the switch. A
        /// rejected kind therefore still leaves the flag and the child's messages in place.
        /// </summary>
        private IActionCondition GetActionVariableResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            // Flagging precedes the recursive call, so the flag is already set while the right
            // sub-expression is being built.
            conditionalVariables[variableIndex] = true;
            // The child receives the same arrays and may flag further indexes.
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionVariableResultInferiority(variableIndex, function);
                case OperationType.NonSuperiority:
                    return new ActionVariableResultNonSuperiority(variableIndex, function);
                case OperationType.Equality:
                    return new ActionVariableResultEquality(variableIndex, function);
                case OperationType.Inequality:
                    return new ActionVariableResultInequality(variableIndex, function);
                case OperationType.NonInferiority:
                    return new ActionVariableResultNonInferiority(variableIndex, function);
                case OperationType.Superiority:
                    return new ActionVariableResultSuperiority(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// A global variable on the left and an operation on the right. conditionalVariables is
        /// still passed down because the right sub-expression may read local variables.
        /// </summary>
        private IActionCondition GetActionGlobalVariableResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            // Only this recursive call can flag anything in this builder.
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionGlobalVariableResultInferiority(variableIndex, function, globalVariables);
                case OperationType.NonSuperiority:
                    return new ActionGlobalVariableResultNonSuperiority(variableIndex, function, globalVariables);
                case OperationType.Equality:
                    return new ActionGlobalVariableResultEquality(variableIndex, function, globalVariables);
                case OperationType.Inequality:
                    return new ActionGlobalVariableResultInequality(variableIndex, function, globalVariables);
                case OperationType.NonInferiority:
                    return new ActionGlobalVariableResultNonInferiority(variableIndex, function, globalVariables);
                case OperationType.Superiority:
                    return new ActionGlobalVariableResultSuperiority(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares the result of the operation on the left with a constant on the right. The left
        /// function is built before the constant is folded, so the child's messages come before any
        /// messages from folding the right side.
        /// </summary>
        private IActionCondition GetActionResultConstantCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            // The left child is built first with both arrays; a null result from a failed child is
            // handed on to the chosen node.
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneInferiority(function);
                    }
                    return new ActionResultConstantInferiority(function, constant);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroNonSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneNonSuperiority(function);
                    }
                    return new ActionResultConstantNonSuperiority(function, constant);
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroEquality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneEquality(function);
                    }
                    return new ActionResultConstantEquality(function, constant);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroInequality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneInequality(function);
                    }
                    return new ActionResultConstantInequality(function, constant);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroNonInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneNonInferiority(function);
                    }
                    return new ActionResultConstantNonInferiority(function, constant);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ActionResultZeroSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneSuperiority(function);
                    }
                    return new ActionResultConstantSuperiority(function, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares the result of the operation on the left with a local variable on the right. The
        /// left function is built first, then the right index is flagged, and both happen before
        /// the kind is checked.
        /// </summary>
        private IActionCondition GetActionResultVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            // Flagged after the left recursion, but before the switch.
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionResultVariableInferiority(function, variableIndex);
                case OperationType.NonSuperiority:
                    return new ActionResultVariableNonSuperiority(function, variableIndex);
                case OperationType.Equality:
                    return new ActionResultVariableEquality(function, variableIndex);
                case OperationType.Inequality:
                    return new ActionResultVariableInequality(function, variableIndex);
                case OperationType.NonInferiority:
                    return new ActionResultVariableNonInferiority(function, variableIndex);
                case OperationType.Superiority:
                    return new ActionResultVariableSuperiority(function, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares the result of the operation on the left with a global variable on the right.
        /// Only the left sub-expression can flag local variables here.
        /// </summary>
        private IActionCondition GetActionResultGlobalVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ActionResultGlobalVariableInferiority(function, variableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new ActionResultGlobalVariableNonSuperiority(function, variableIndex, globalVariables);
                case OperationType.Equality:
                    return new ActionResultGlobalVariableEquality(function, variableIndex, globalVariables);
                case OperationType.Inequality:
                    return new ActionResultGlobalVariableInequality(function, variableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new ActionResultGlobalVariableNonInferiority(function, variableIndex, globalVariables);
                case OperationType.Superiority:
                    return new ActionResultGlobalVariableSuperiority(function, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Handles an operation on both sides. Conjunction and Disjunction reach a combining class
        /// only here, so two comparisons can be joined, while two plain variables joined this way
        /// fall to GetActionVariableVariableCondition's default and are rejected. Other kinds build
        /// both children as functions and compare them.
        /// </summary>
        private IActionCondition GetActionResultResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            // Logical kinds need conditions from their children, while comparison kinds need
            // functions, so the child builders called differ by branch.
            if ((_operationType == OperationType.Conjunction) || (_operationType == OperationType.Disjunction))
            {
                // The left child is built before the right, so its messages and flags are recorded
                // first. A failed child contributes a null entry to the array.
                IActionCondition leftCondition = _leftOperand.GetActionCondition(globalVariables, conditionalVariables);
                IActionCondition rightCondition = _rightOperand.GetActionCondition(globalVariables, conditionalVariables);
                switch (_operationType)
                {
                    case OperationType.Conjunction:
                        // Each logical operation yields a two-element array. A chain such as A and
                        // B and C therefore nests pairs instead of producing one three-element
                        // array.
                        return new ActionMultipleConditionConjunction(new IActionCondition[] { leftCondition, rightCondition });
                    case OperationType.Disjunction:
                        return new ActionMultipleConditionDisjunction(new IActionCondition[] { leftCondition, rightCondition });
                    default:
                        _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                        return null;
                }
            }
            else
            {
                // Both children are built as functions, so each one must be an arithmetic
                // operation for its own builder to succeed; a comparison child records
                // OperationIsNotFunction and yields null.
                IActionFunction leftFunction = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
                IActionFunction rightFunction = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
                switch (_operationType)
                {
                    case OperationType.Inferiority:
                        return new ActionResultResultInferiority(leftFunction, rightFunction);
                    case OperationType.NonSuperiority:
                        return new ActionResultResultNonSuperiority(leftFunction, rightFunction);
                    case OperationType.Equality:
                        return new ActionResultResultEquality(leftFunction, rightFunction);
                    case OperationType.Inequality:
                        return new ActionResultResultInequality(leftFunction, rightFunction);
                    case OperationType.NonInferiority:
                        return new ActionResultResultNonInferiority(leftFunction, rightFunction);
                    case OperationType.Superiority:
                        return new ActionResultResultSuperiority(leftFunction, rightFunction);
                    default:
                        _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                        return null;
                }
            }
        }

        /// <summary>
        /// Entry point for action conditions. It dispatches on the left operand type, then the
        /// right one, then the global flags, to one private builder. In this file, parents dispatch
        /// on OperandType, so an operation whose operands are both constants reports Constant and
        /// is read through ConstantValue instead of arriving here.
        /// </summary>
        internal override IActionCondition GetActionCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            switch (_leftOperand.OperandType)
            {
                // A constant on the left needs a variable or an operation on the right.
                case OperandType.Constant:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionConstantGlobalVariableCondition(globalVariables);
                            }
                            return GetActionConstantVariableCondition(conditionalVariables);
                        case OperandType.Operation:
                            return GetActionConstantResultCondition(globalVariables, conditionalVariables);
                        // Constant against constant, or an unknown right type, is rejected. For
                        // example, 2 compared with 3 records RightOperandMustNotBeConstant and
                        // returns null.
                        default:
                            _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeConstant);
                            return null;
                    }
                // A variable on the left accepts any of the three right operand types. The global
                // flags then choose between local and global builders.
                case OperandType.Variable:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetActionGlobalVariableConstantCondition(globalVariables);
                            }
                            return GetActionVariableConstantCondition(conditionalVariables);
                        case OperandType.Variable:
                            // With two variables, the two global flags pick among four builders:
                            // global-global, global-local, local-global and local-local.
                            if (_leftOperand.IsGlobalVariable)
                            {
                                if (_rightOperand.IsGlobalVariable)
                                {
                                    return GetActionGlobalVariableGlobalVariableCondition(globalVariables);
                                }
                                return GetActionGlobalVariableVariableCondition(globalVariables, conditionalVariables);
                            }
                            else if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionVariableGlobalVariableCondition(globalVariables, conditionalVariables);
                            }
                            return GetActionVariableVariableCondition(conditionalVariables);
                        // Only the left flag matters here, because the right operation is built
                        // recursively whatever it contains.
                        case OperandType.Operation:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetActionGlobalVariableResultCondition(globalVariables, conditionalVariables);
                            }
                            return GetActionVariableResultCondition(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An operation on the left is built as a function, or as a condition for
                // Conjunction and Disjunction, by the builder chosen below.
                case OperandType.Operation:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            return GetActionResultConstantCondition(globalVariables, conditionalVariables);
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionResultGlobalVariableCondition(globalVariables, conditionalVariables);
                            }
                            return GetActionResultVariableCondition(globalVariables, conditionalVariables);
                        case OperandType.Operation:
                            return GetActionResultResultCondition(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // A left type outside Constant, Variable and Operation is reported before the
                // right side is examined, as a syntactic rather than a semantic error.
                default:
                    _operandMessages.AddSyntacticError(_leftOperandSource, MessageCode.InvalidLeftOperandType);
                    return null;
            }
        }
        /// <summary>
        /// Builds an effect that writes to a local variable from a constant. This builder does not
        /// receive conditionalVariables, so nothing is flagged. Each assignment kind has its own
        /// handling of 0 and 1, traced in the cases below.
        /// </summary>
        private IActionEffect GetActionVariableConstantEffect()
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                // Example: assigning 0 to variable 4 gives ActionVariableZeroAssignment(4) with no
                // warning. Assignment is the only kind here that accepts 0 silently.
                case OperationType.Assignment:
                    if (constant == 0.0f)
                    {
                        return new ActionVariableZeroAssignment(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneAssignment(variableIndex);
                    }
                    return new ActionVariableConstantAssignment(variableIndex, constant);
                // Example: adding 1 to variable 4 gives ActionVariableOneSumAssignment(4). Adding
                // 0 warns and then still builds ActionVariableConstantSumAssignment(4, 0).
                case OperationType.SumAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSumAssignment(variableIndex);
                    }
                    return new ActionVariableConstantSumAssignment(variableIndex, constant);
                // Same pattern as SumAssignment: 0 warns and builds the general class, and 1
                // selects ActionVariableOneSubtractionAssignment.
                case OperationType.SubtractionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSubtractionAssignment(variableIndex);
                    }
                    return new ActionVariableConstantSubtractionAssignment(variableIndex, constant);
                // There is no dedicated class for multiplication. The two warning checks are
                // independent but at most one can hold, and the general class is built in every
                // case, so multiplying by 1 warns and still yields
                // ActionVariableConstantMultiplicationAssignment with 1.
                case OperationType.MultiplicationAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionVariableConstantMultiplicationAssignment(variableIndex, constant);
                // The zero check comes first so that a zero divisor returns before any node
                // exists. Dividing by 1 warns and builds the general class.
                case OperationType.DivisionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionVariableConstantDivisionAssignment(variableIndex, constant);
                // Comparison, arithmetic and logical kinds are not effects.
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Global counterpart of GetActionVariableConstantEffect, with the same warnings, error and
        /// class choices; the array is passed to each node together with the index.
        /// </summary>
        private IActionEffect GetActionGlobalVariableConstantEffect(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    if (constant == 0.0f)
                    {
                        return new ActionGlobalVariableZeroAssignment(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneAssignment(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantAssignment(variableIndex, constant, globalVariables);
                case OperationType.SumAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSumAssignment(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantSumAssignment(variableIndex, constant, globalVariables);
                case OperationType.SubtractionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSubtractionAssignment(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantSubtractionAssignment(variableIndex, constant, globalVariables);
                // Here the two multiplication checks are chained with else, which yields the same
                // messages as the local builder's separate ifs, because a value cannot be both 0
                // and 1.
                case OperationType.MultiplicationAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionGlobalVariableConstantMultiplicationAssignment(variableIndex, constant, globalVariables);
                case OperationType.DivisionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionGlobalVariableConstantDivisionAssignment(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes one local variable from another. This builder flags nothing; GetActionEffect has
        /// already flagged the right local index before calling it, and the assigned left index is
        /// not flagged anywhere on the effect path.
        /// </summary>
        private IActionEffect GetActionVariableVariableEffect()
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionVariableVariableAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.SumAssignment:
                    return new ActionVariableVariableSumAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.SubtractionAssignment:
                    return new ActionVariableVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.MultiplicationAssignment:
                    return new ActionVariableVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.DivisionAssignment:
                    return new ActionVariableVariableDivisionAssignment(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a global variable from a local one. The local right index was flagged by
        /// GetActionEffect before this call.
        /// </summary>
        private IActionEffect GetActionGlobalVariableVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionGlobalVariableVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new ActionGlobalVariableVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new ActionGlobalVariableVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new ActionGlobalVariableVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new ActionGlobalVariableVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a local variable from a global one. The global right index is never flagged, and
        /// the local target is not flagged either.
        /// </summary>
        private IActionEffect GetActionVariableGlobalVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionVariableGlobalVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new ActionVariableGlobalVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new ActionVariableGlobalVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new ActionVariableGlobalVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new ActionVariableGlobalVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes one global variable from another. No local variables are involved and
        /// conditionalVariables is not used.
        /// </summary>
        private IActionEffect GetActionGlobalVariableGlobalVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionGlobalVariableGlobalVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new ActionGlobalVariableGlobalVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new ActionGlobalVariableGlobalVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new ActionGlobalVariableGlobalVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new ActionGlobalVariableGlobalVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a local variable from the result of the operation on the right. The right
        /// function is built first with both arrays, so local variables read by the sub-expression
        /// are flagged, while the assigned left index is not.
        /// </summary>
        private IActionEffect GetActionVariableResultEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionVariableResultAssignment(variableIndex, function);
                case OperationType.SumAssignment:
                    return new ActionVariableResultSumAssignment(variableIndex, function);
                case OperationType.SubtractionAssignment:
                    return new ActionVariableResultSubtractionAssignment(variableIndex, function);
                case OperationType.MultiplicationAssignment:
                    return new ActionVariableResultMultiplicationAssignment(variableIndex, function);
                case OperationType.DivisionAssignment:
                    return new ActionVariableResultDivisionAssignment(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable target with an operation on the right. The sub-expression still receives
        /// conditionalVariables, so locals it reads are flagged.
        /// </summary>
        private IActionEffect GetActionGlobalVariableResultEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new ActionGlobalVariableResultAssignment(variableIndex, function, globalVariables);
                case OperationType.SumAssignment:
                    return new ActionGlobalVariableResultSumAssignment(variableIndex, function, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new ActionGlobalVariableResultSubtractionAssignment(variableIndex, function, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new ActionGlobalVariableResultMultiplicationAssignment(variableIndex, function, globalVariables);
                case OperationType.DivisionAssignment:
                    return new ActionGlobalVariableResultDivisionAssignment(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }

        /// <summary>
        /// Entry point for action effects. The left operand is the assignment target and must be a
        /// variable; a constant or an operation there is a semantic error and yields null. The
        /// right operand type and both global flags then pick one of eight builders. Example: a
        /// local target with a global source goes to GetActionVariableGlobalVariableEffect.
        /// </summary>
        internal override IActionEffect GetActionEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            // This check runs before the right side is looked at, so an invalid target hides any
            // problem on the right.
            if (_leftOperand.OperandType != OperandType.Variable)
            {
                _operandMessages.AddSemanticError(_leftOperandSource, MessageCode.LeftOperandMustBeVariable);
                return null;
            }
            // The operation kind is not checked here; each builder rejects non-assignment kinds in
            // its own default branch.
            switch (_rightOperand.OperandType)
            {
                case OperandType.Constant:
                    if (_leftOperand.IsGlobalVariable)
                    {
                        return GetActionGlobalVariableConstantEffect(globalVariables);
                    }
                    return GetActionVariableConstantEffect();
                // A local right variable is flagged here, before the global checks. Both builders
                // with a local source therefore run with the flag already set.
                case OperandType.Variable:
                    if (!_rightOperand.IsGlobalVariable)
                    {
                        conditionalVariables[_rightOperand.VariableIndex] = true;
                    }
                    // The right flag is tested first, then the left, giving the same four-way
                    // split as in the condition and function entry points.
                    if (_rightOperand.IsGlobalVariable)
                    {
                        if (_leftOperand.IsGlobalVariable)
                        {
                            return GetActionGlobalVariableGlobalVariableEffect(globalVariables);
                        }
                        return GetActionVariableGlobalVariableEffect(globalVariables);
                    }
                    else if (_leftOperand.IsGlobalVariable)
                    {
                        return GetActionGlobalVariableVariableEffect(globalVariables);
                    }
                    return GetActionVariableVariableEffect();
                // With an operation on the right, the right side is built recursively as a
                // function by the chosen builder.
                case OperandType.Operation:
                    if (_leftOperand.IsGlobalVariable)
                    {
                        return GetActionGlobalVariableResultEffect(globalVariables, conditionalVariables);
                    }
                    return GetActionVariableResultEffect(globalVariables, conditionalVariables);
                // An unknown right operand type is reported as a syntactic error, whereas the
                // target check above is semantic.
                default:
                    _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                    return null;
            }
        }
        /// <summary>
        /// Builds an arithmetic action function with a constant on the left and a local variable on
        /// the right, flagged first. The value 1 selects a dedicated class for Sum, Subtraction and
        /// Division. Multiplication keeps the general class and only warns, and 0 only warns in
        /// every kind, so 0 divided by a variable is not rejected here.
        /// </summary>
        private IActionFunction GetActionConstantVariableFunction(Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            // The flag is set before the kind is checked, so a rejected kind still marks the
            // variable.
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                // Sum is commutative, so 1 + v reuses ActionVariableOneSum, the class that v + 1
                // produces. 1 - v and 1 / v keep constant-first classes because the order changes
                // their result.
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSum(variableIndex);
                    }
                    return new ActionConstantVariableSum(constant, variableIndex);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableSubtraction(variableIndex);
                    }
                    return new ActionConstantVariableSubtraction(constant, variableIndex);
                // The two checks are chained, so at most one warning is added. The general class
                // is built for 0, 1 and every other value.
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionConstantVariableMultiplication(constant, variableIndex);
                // Example: 1 / v gives ActionOneVariableDivision(v) and 4 / v gives
                // ActionConstantVariableDivision(4, v); 0 / v warns and builds the general class
                // with 0.
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneVariableDivision(variableIndex);
                    }
                    return new ActionConstantVariableDivision(constant, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable form of GetActionConstantVariableFunction. It uses the same warnings and
        /// class choices, passes the array to each node and flags nothing.
        /// </summary>
        private IActionFunction GetActionConstantGlobalVariableFunction(Single[] globalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSum(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableSum(constant, variableIndex, globalVariables);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableSubtraction(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableSubtraction(constant, variableIndex, globalVariables);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionConstantGlobalVariableMultiplication(constant, variableIndex, globalVariables);
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionOneGlobalVariableDivision(variableIndex, globalVariables);
                    }
                    return new ActionConstantGlobalVariableDivision(constant, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Constant on the left, operation result on the right, whose function is built first. 1 +
        /// f reuses ActionResultOneSum, the class that GetActionResultConstantFunction returns for
        /// f + 1, while subtraction and division by a result keep constant-first classes.
        /// </summary>
        private IActionFunction GetActionConstantResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    // The integer literals 0 and 1 are converted to Single before comparing, so
                    // these tests behave exactly like 0.0f and 1.0f.
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new ActionResultOneSum(function);
                    }
                    return new ActionConstantResultSum(constant, function);
                case OperationType.Subtraction:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new ActionOneResultSubtraction(function);
                    }
                    return new ActionConstantResultSubtraction(constant, function);
                case OperationType.Multiplication:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionConstantResultMultiplication(constant, function);
                case OperationType.Division:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new ActionOneResultDivision(function);
                    }
                    return new ActionConstantResultDivision(constant, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Builds an arithmetic action function with a local variable on the left and a constant on
        /// the right, flagged first. 1 selects dedicated Sum and Subtraction classes.
        /// Multiplication warns on 0 or 1 and keeps the general class. Division by 0 is an error
        /// that returns null, and division by 1 is a warning.
        /// </summary>
        private IActionFunction GetActionVariableConstantFunction(Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                // Example: v + 1 gives ActionVariableOneSum(v), and v + 0 warns and builds
                // ActionVariableConstantSum(v, 0).
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSum(variableIndex);
                    }
                    return new ActionVariableConstantSum(variableIndex, constant);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionVariableOneSubtraction(variableIndex);
                    }
                    return new ActionVariableConstantSubtraction(variableIndex, constant);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionVariableConstantMultiplication(variableIndex, constant);
                // Example: v / 0 records RightOperandMustNotBeZero and yields null, while v / 2
                // gives ActionVariableConstantDivision(v, 2). The index stays flagged in both
                // cases because flagging happened earlier.
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionVariableConstantDivision(variableIndex, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global counterpart of GetActionVariableConstantFunction, with identical warnings, errors
        /// and handling of 0 and 1, and no flagging.
        /// </summary>
        private IActionFunction GetActionGlobalVariableConstantFunction(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSum(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantSum(variableIndex, constant, globalVariables);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionGlobalVariableOneSubtraction(variableIndex, globalVariables);
                    }
                    return new ActionGlobalVariableConstantSubtraction(variableIndex, constant, globalVariables);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionGlobalVariableConstantMultiplication(variableIndex, constant, globalVariables);
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionGlobalVariableConstantDivision(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Arithmetic on two local variables. Both indexes are flagged and kept in left-right order
        /// in the node, which matters for Subtraction and Division. Example: variable 1 minus
        /// variable 2 gives ActionVariableVariableSubtraction(1, 2).
        /// </summary>
        private IActionFunction GetActionVariableVariableFunction(Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionVariableVariableSum(leftVariableIndex, rightVariableIndex);
                case OperationType.Subtraction:
                    return new ActionVariableVariableSubtraction(leftVariableIndex, rightVariableIndex);
                case OperationType.Multiplication:
                    return new ActionVariableVariableMultiplication(leftVariableIndex, rightVariableIndex);
                case OperationType.Division:
                    return new ActionVariableVariableDivision(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global variable on the left, local variable on the right: only the right index is
        /// flagged.
        /// </summary>
        private IActionFunction GetActionGlobalVariableVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionGlobalVariableVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new ActionGlobalVariableVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new ActionGlobalVariableVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new ActionGlobalVariableVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Local variable on the left, global variable on the right: only the left index is
        /// flagged.
        /// </summary>
        private IActionFunction GetActionVariableGlobalVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionVariableGlobalVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new ActionVariableGlobalVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new ActionVariableGlobalVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new ActionVariableGlobalVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Both operands are global variables, so nothing is flagged and conditionalVariables is
        /// not used.
        /// </summary>
        private IActionFunction GetActionGlobalVariableGlobalVariableFunction(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionGlobalVariableGlobalVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new ActionGlobalVariableGlobalVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new ActionGlobalVariableGlobalVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new ActionGlobalVariableGlobalVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Local variable combined with the result of the operation on the right. The left index is
        /// flagged before the right function is built.
        /// </summary>
        private IActionFunction GetActionVariableResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionVariableResultSum(variableIndex, function);
                case OperationType.Subtraction:
                    return new ActionVariableResultSubtraction(variableIndex, function);
                case OperationType.Multiplication:
                    return new ActionVariableResultMultiplication(variableIndex, function);
                case OperationType.Division:
                    return new ActionVariableResultDivision(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global variable combined with the result of the operation on the right. Any flags come
        /// only from the sub-expression.
        /// </summary>
        private IActionFunction GetActionGlobalVariableResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IActionFunction function = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionGlobalVariableResultSum(variableIndex, function, globalVariables);
                case OperationType.Subtraction:
                    return new ActionGlobalVariableResultSubtraction(variableIndex, function, globalVariables);
                case OperationType.Multiplication:
                    return new ActionGlobalVariableResultMultiplication(variableIndex, function, globalVariables);
                case OperationType.Division:
                    return new ActionGlobalVariableResultDivision(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result of the operation on the left combined with a constant on the right. The left
        /// function is built before the constant is folded. The 0 and 1 rules match
        /// GetActionVariableConstantFunction, including the null after an error for division by 0.
        /// </summary>
        private IActionFunction GetActionResultConstantFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneSum(function);
                    }
                    return new ActionResultConstantSum(function, constant);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ActionResultOneSubtraction(function);
                    }
                    return new ActionResultConstantSubtraction(function, constant);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionResultConstantMultiplication(function, constant);
                // A zero divisor stops here after the child was already built, so the child's
                // flags and messages remain although no node is returned.
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ActionResultConstantDivision(function, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, local variable on the right. The left function is built first, then
        /// the right index is flagged.
        /// </summary>
        private IActionFunction GetActionResultVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionResultVariableSum(function, variableIndex);
                case OperationType.Subtraction:
                    return new ActionResultVariableSubtraction(function, variableIndex);
                case OperationType.Multiplication:
                    return new ActionResultVariableMultiplication(function, variableIndex);
                case OperationType.Division:
                    return new ActionResultVariableDivision(function, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, global variable on the right. The global index is never flagged.
        /// </summary>
        private IActionFunction GetActionResultGlobalVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction function = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionResultGlobalVariableSum(function, variableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new ActionResultGlobalVariableSubtraction(function, variableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new ActionResultGlobalVariableMultiplication(function, variableIndex, globalVariables);
                case OperationType.Division:
                    return new ActionResultGlobalVariableDivision(function, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Arithmetic on two operation results, each built recursively with the same arrays. The
        /// left child is built first, so its messages come before the right child's.
        /// </summary>
        private IActionFunction GetActionResultResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IActionFunction firstFunction = _leftOperand.GetActionFunction(globalVariables, conditionalVariables);
            IActionFunction secondFunction = _rightOperand.GetActionFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ActionResultResultSum(firstFunction, secondFunction);
                case OperationType.Subtraction:
                    return new ActionResultResultSubtraction(firstFunction, secondFunction);
                case OperationType.Multiplication:
                    return new ActionResultResultMultiplication(firstFunction, secondFunction);
                case OperationType.Division:
                    return new ActionResultResultDivision(firstFunction, secondFunction);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }

        /// <summary>
        /// Entry point for action functions, dispatched the same way as GetActionCondition but to
        /// arithmetic builders. In this file, a child whose operands are both constants reports
        /// Constant and is folded by its parent, so it does not arrive here through the builders.
        /// </summary>
        internal override IActionFunction GetActionFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            switch (_leftOperand.OperandType)
            {
                // A constant on the left needs a variable or an operation on the right.
                case OperandType.Constant:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionConstantGlobalVariableFunction(globalVariables);
                            }
                            return GetActionConstantVariableFunction(conditionalVariables);
                        case OperandType.Operation:
                            return GetActionConstantResultFunction(globalVariables, conditionalVariables);
                        // Two constants, or an unknown right type, record a semantic error on the
                        // right operand and return null.
                        default:
                            _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustBeConstant);
                            return null;
                    }
                // A variable on the left is split by the global flags exactly as in
                // GetActionCondition.
                case OperandType.Variable:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetActionGlobalVariableConstantFunction(globalVariables);
                            }
                            return GetActionVariableConstantFunction(conditionalVariables);
                        case OperandType.Variable:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                if (_rightOperand.IsGlobalVariable)
                                {
                                    return GetActionGlobalVariableGlobalVariableFunction(globalVariables);
                                }
                                return GetActionGlobalVariableVariableFunction(globalVariables, conditionalVariables);
                            }
                            else if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionVariableGlobalVariableFunction(globalVariables, conditionalVariables);
                            }
                            return GetActionVariableVariableFunction(conditionalVariables);
                        case OperandType.Operation:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetActionGlobalVariableResultFunction(globalVariables, conditionalVariables);
                            }
                            return GetActionVariableResultFunction(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An operation on the left is built recursively by whichever builder is chosen for
                // the right side.
                case OperandType.Operation:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            return GetActionResultConstantFunction(globalVariables, conditionalVariables);
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetActionResultGlobalVariableFunction(globalVariables, conditionalVariables);
                            }
                            return GetActionResultVariableFunction(globalVariables, conditionalVariables);
                        case OperandType.Operation:
                            return GetActionResultResultFunction(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An unknown left operand type is a syntactic error, and the right side is not
                // examined.
                default:
                    _operandMessages.AddSyntacticError(_leftOperandSource, MessageCode.InvalidLeftOperandType);
                    return null;
            }
        }

        /// <summary>
        /// Plain ICondition counterpart of GetActionConstantVariableCondition. It flags the right
        /// local index before the switch, selects zero, one or general classes from the folded
        /// constant, and builds classes without the Action prefix.
        /// </summary>
        private ICondition GetConstantVariableCondition(Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            // Flagged unconditionally, so a rejected kind still leaves this index marked.
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroVariableInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableInferiority(variableIndex);
                    }
                    return new ConstantVariableInferiority(constant, variableIndex);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroVariableNonSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableNonSuperiority(variableIndex);
                    }
                    return new ConstantVariableNonSuperiority(constant, variableIndex);
                // Example: 0 equal to variable v gives VariableZeroEquality(v), the same class
                // GetVariableConstantCondition builds for v equal to 0. Only constants other than
                // 0 and 1 get ConstantVariableEquality.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroEquality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneEquality(variableIndex);
                    }
                    return new ConstantVariableEquality(constant, variableIndex);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroInequality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneInequality(variableIndex);
                    }
                    return new ConstantVariableInequality(constant, variableIndex);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroVariableNonInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableNonInferiority(variableIndex);
                    }
                    return new ConstantVariableNonInferiority(constant, variableIndex);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroVariableSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableSuperiority(variableIndex);
                    }
                    return new ConstantVariableSuperiority(constant, variableIndex);
                // A non-comparison kind records OperationIsNotCondition on the operation and
                // returns null.
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Plain counterpart of GetActionConstantGlobalVariableCondition. The right index is a
        /// position in globalVariables, the array is handed to each node, and nothing is flagged.
        /// Equality and Inequality against 0 or 1 reuse the global-variable-first classes.
        /// </summary>
        private ICondition GetConstantGlobalVariableCondition(Single[] globalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroGlobalVariableInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableInferiority(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableInferiority(constant, variableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroGlobalVariableNonSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableNonSuperiority(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableNonSuperiority(constant, variableIndex, globalVariables);
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroEquality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneEquality(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableEquality(constant, variableIndex, globalVariables);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroInequality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneInequality(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableInequality(constant, variableIndex, globalVariables);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroGlobalVariableNonInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableNonInferiority(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableNonInferiority(constant, variableIndex, globalVariables);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroGlobalVariableSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableSuperiority(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableSuperiority(constant, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Plain counterpart of GetActionConstantResultCondition. The right operation is built with
        /// GetFunction before the switch, so its flags and messages persist even if this kind is
        /// rejected. Equality and Inequality against 0 or 1 reuse the result-first classes.
        /// </summary>
        private ICondition GetConstantResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroResultInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneResultInferiority(function);
                    }
                    return new ConstantResultInferiority(constant, function);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroResultNonSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneResultNonSuperiority(function);
                    }
                    return new ConstantResultNonSuperiority(constant, function);
                // Example: 1 equal to f gives ResultOneEquality(f), the class
                // GetResultConstantCondition builds for f equal to 1.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroEquality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneEquality(function);
                    }
                    return new ConstantResultEquality(constant, function);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroInequality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneInequality(function);
                    }
                    return new ConstantResultInequality(constant, function);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroResultNonInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneResultNonInferiority(function);
                    }
                    return new ConstantResultNonInferiority(constant, function);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ZeroResultSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneResultSuperiority(function);
                    }
                    return new ConstantResultSuperiority(constant, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares two local variables with plain condition classes. Both indexes are flagged
        /// before the switch, and each comparison kind maps to one class with the indexes in
        /// left-right order.
        /// </summary>
        private ICondition GetVariableVariableCondition(Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new VariableVariableInferiority(leftVariableIndex, rightVariableIndex);
                case OperationType.NonSuperiority:
                    return new VariableVariableNonSuperiority(leftVariableIndex, rightVariableIndex);
                case OperationType.Equality:
                    return new VariableVariableEquality(leftVariableIndex, rightVariableIndex);
                case OperationType.Inequality:
                    return new VariableVariableInequality(leftVariableIndex, rightVariableIndex);
                case OperationType.NonInferiority:
                    return new VariableVariableNonInferiority(leftVariableIndex, rightVariableIndex);
                case OperationType.Superiority:
                    return new VariableVariableSuperiority(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Global variable on the left, local variable on the right. Only the right index is
        /// flagged, and the left index refers into globalVariables.
        /// </summary>
        private ICondition GetGlobalVariableVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new GlobalVariableVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new GlobalVariableVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new GlobalVariableVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new GlobalVariableVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new GlobalVariableVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new GlobalVariableVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Local variable on the left, global variable on the right. Only the left index is
        /// flagged.
        /// </summary>
        private ICondition GetVariableGlobalVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new VariableGlobalVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new VariableGlobalVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new VariableGlobalVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new VariableGlobalVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new VariableGlobalVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new VariableGlobalVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Two global variables: no flagging, and both indexes refer into the same globalVariables
        /// array.
        /// </summary>
        private ICondition GetGlobalVariableGlobalVariableCondition(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new GlobalVariableGlobalVariableInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new GlobalVariableGlobalVariableNonSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Equality:
                    return new GlobalVariableGlobalVariableEquality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Inequality:
                    return new GlobalVariableGlobalVariableInequality(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new GlobalVariableGlobalVariableNonInferiority(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Superiority:
                    return new GlobalVariableGlobalVariableSuperiority(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares a local variable on the left with a constant on the right, using plain
        /// condition classes. The index is flagged first, and 0, 1 or any other value choose the
        /// zero, one or general class. Example: variable 3 against 0 with NonInferiority gives
        /// VariableZeroNonInferiority(3).
        /// </summary>
        private ICondition GetVariableConstantCondition(Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneInferiority(variableIndex);
                    }
                    return new VariableConstantInferiority(variableIndex, constant);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroNonSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneNonSuperiority(variableIndex);
                    }
                    return new VariableConstantNonSuperiority(variableIndex, constant);
                // These Equality and Inequality classes are also what GetConstantVariableCondition
                // returns when the constant stands on the left.
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroEquality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneEquality(variableIndex);
                    }
                    return new VariableConstantEquality(variableIndex, constant);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroInequality(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneInequality(variableIndex);
                    }
                    return new VariableConstantInequality(variableIndex, constant);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroNonInferiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneNonInferiority(variableIndex);
                    }
                    return new VariableConstantNonInferiority(variableIndex, constant);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroSuperiority(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSuperiority(variableIndex);
                    }
                    return new VariableConstantSuperiority(variableIndex, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable counterpart of GetVariableConstantCondition. It makes the same zero, one
        /// or general selection, passes the array to each node and flags nothing.
        /// </summary>
        private ICondition GetGlobalVariableConstantCondition(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneInferiority(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantInferiority(variableIndex, constant, globalVariables);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroNonSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneNonSuperiority(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantNonSuperiority(variableIndex, constant, globalVariables);
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroEquality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneEquality(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantEquality(variableIndex, constant, globalVariables);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroInequality(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneInequality(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantInequality(variableIndex, constant, globalVariables);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroNonInferiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneNonInferiority(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantNonInferiority(variableIndex, constant, globalVariables);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroSuperiority(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSuperiority(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantSuperiority(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares a local variable with the result of the operation on the right. The left index
        /// is flagged before the right function is built with GetFunction, and both happen before
        /// the kind is checked.
        /// </summary>
        private ICondition GetVariableResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new VariableResultInferiority(variableIndex, function);
                case OperationType.NonSuperiority:
                    return new VariableResultNonSuperiority(variableIndex, function);
                case OperationType.Equality:
                    return new VariableResultEquality(variableIndex, function);
                case OperationType.Inequality:
                    return new VariableResultInequality(variableIndex, function);
                case OperationType.NonInferiority:
                    return new VariableResultNonInferiority(variableIndex, function);
                case OperationType.Superiority:
                    return new VariableResultSuperiority(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Global variable on the left, operation on the right. Only the recursive call can flag
        /// local variables.
        /// </summary>
        private ICondition GetGlobalVariableResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new GlobalVariableResultInferiority(variableIndex, function, globalVariables);
                case OperationType.NonSuperiority:
                    return new GlobalVariableResultNonSuperiority(variableIndex, function, globalVariables);
                case OperationType.Equality:
                    return new GlobalVariableResultEquality(variableIndex, function, globalVariables);
                case OperationType.Inequality:
                    return new GlobalVariableResultInequality(variableIndex, function, globalVariables);
                case OperationType.NonInferiority:
                    return new GlobalVariableResultNonInferiority(variableIndex, function, globalVariables);
                case OperationType.Superiority:
                    return new GlobalVariableResultSuperiority(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Compares the result of the operation on the left with a constant on the right. The left
        /// function is built first, then the constant is folded, and 0, 1 or any other value choose
        /// the class.
        /// </summary>
        private ICondition GetResultConstantCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneInferiority(function);
                    }
                    return new ResultConstantInferiority(function, constant);
                case OperationType.NonSuperiority:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroNonSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneNonSuperiority(function);
                    }
                    return new ResultConstantNonSuperiority(function, constant);
                case OperationType.Equality:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroEquality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneEquality(function);
                    }
                    return new ResultConstantEquality(function, constant);
                case OperationType.Inequality:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroInequality(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneInequality(function);
                    }
                    return new ResultConstantInequality(function, constant);
                case OperationType.NonInferiority:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroNonInferiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneNonInferiority(function);
                    }
                    return new ResultConstantNonInferiority(function, constant);
                case OperationType.Superiority:
                    if (constant == 0.0f)
                    {
                        return new ResultZeroSuperiority(function);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneSuperiority(function);
                    }
                    return new ResultConstantSuperiority(function, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, local variable on the right. The left function is built first, then
        /// the right index is flagged.
        /// </summary>
        private ICondition GetResultVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ResultVariableInferiority(function, variableIndex);
                case OperationType.NonSuperiority:
                    return new ResultVariableNonSuperiority(function, variableIndex);
                case OperationType.Equality:
                    return new ResultVariableEquality(function, variableIndex);
                case OperationType.Inequality:
                    return new ResultVariableInequality(function, variableIndex);
                case OperationType.NonInferiority:
                    return new ResultVariableNonInferiority(function, variableIndex);
                case OperationType.Superiority:
                    return new ResultVariableSuperiority(function, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, global variable on the right. The global index is never flagged.
        /// </summary>
        private ICondition GetResultGlobalVariableCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Inferiority:
                    return new ResultGlobalVariableInferiority(function, variableIndex, globalVariables);
                case OperationType.NonSuperiority:
                    return new ResultGlobalVariableNonSuperiority(function, variableIndex, globalVariables);
                case OperationType.Equality:
                    return new ResultGlobalVariableEquality(function, variableIndex, globalVariables);
                case OperationType.Inequality:
                    return new ResultGlobalVariableInequality(function, variableIndex, globalVariables);
                case OperationType.NonInferiority:
                    return new ResultGlobalVariableNonInferiority(function, variableIndex, globalVariables);
                case OperationType.Superiority:
                    return new ResultGlobalVariableSuperiority(function, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                    return null;
            }
        }
        /// <summary>
        /// Plain counterpart of GetActionResultResultCondition. Conjunction and Disjunction combine
        /// the two children's conditions in a two-element array, and any other kind compares their
        /// functions. The left child is always built before the right.
        /// </summary>
        private ICondition GetResultResultCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            // The branch decides whether children are built with GetCondition or GetFunction.
            // Under a logical kind, a child must itself be a comparison or another logical
            // operation for its builder to succeed.
            if ((_operationType == OperationType.Conjunction) || (_operationType == OperationType.Disjunction))
            {
                ICondition leftCondition = _leftOperand.GetCondition(globalVariables, conditionalVariables);
                ICondition rightCondition = _rightOperand.GetCondition(globalVariables, conditionalVariables);
                switch (_operationType)
                {
                    case OperationType.Conjunction:
                        return new MultipleConditionConjunction(new ICondition[] { leftCondition, rightCondition });
                    case OperationType.Disjunction:
                        return new MultipleConditionDisjunction(new ICondition[] { leftCondition, rightCondition });
                    default:
                        _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                        return null;
                }
            }
            else
            {
                // Both children are built as functions, so each must be an arithmetic operation. A
                // comparison child records OperationIsNotFunction and yields null.
                IFunction leftFunction = _leftOperand.GetFunction(globalVariables, conditionalVariables);
                IFunction rightFunction = _rightOperand.GetFunction(globalVariables, conditionalVariables);
                switch (_operationType)
                {
                    case OperationType.Inferiority:
                        return new ResultResultInferiority(leftFunction, rightFunction);
                    case OperationType.NonSuperiority:
                        return new ResultResultNonSuperiority(leftFunction, rightFunction);
                    case OperationType.Equality:
                        return new ResultResultEquality(leftFunction, rightFunction);
                    case OperationType.Inequality:
                        return new ResultResultInequality(leftFunction, rightFunction);
                    case OperationType.NonInferiority:
                        return new ResultResultNonInferiority(leftFunction, rightFunction);
                    case OperationType.Superiority:
                        return new ResultResultSuperiority(leftFunction, rightFunction);
                    default:
                        _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotCondition);
                        return null;
                }
            }
        }

        /// <summary>
        /// Entry point for plain conditions, with the same dispatch as GetActionCondition: left
        /// type, then right type, then the global flags. The left type takes priority when
        /// reporting an unknown type.
        /// </summary>
        internal override ICondition GetCondition(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            switch (_leftOperand.OperandType)
            {
                case OperandType.Constant:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetConstantGlobalVariableCondition(globalVariables);
                            }
                            return GetConstantVariableCondition(conditionalVariables);
                        case OperandType.Operation:
                            return GetConstantResultCondition(globalVariables, conditionalVariables);
                        // Constant against constant, or an unknown right type, records
                        // RightOperandMustNotBeConstant on the right operand and returns null.
                        default:
                            _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeConstant);
                            return null;
                    }
                case OperandType.Variable:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetGlobalVariableConstantCondition(globalVariables);
                            }
                            return GetVariableConstantCondition(conditionalVariables);
                        case OperandType.Variable:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                if (_rightOperand.IsGlobalVariable)
                                {
                                    return GetGlobalVariableGlobalVariableCondition(globalVariables);
                                }
                                return GetGlobalVariableVariableCondition(globalVariables, conditionalVariables);
                            }
                            else if (_rightOperand.IsGlobalVariable)
                            {
                                return GetVariableGlobalVariableCondition(globalVariables, conditionalVariables);
                            }
                            return GetVariableVariableCondition(conditionalVariables);
                        case OperandType.Operation:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetGlobalVariableResultCondition(globalVariables, conditionalVariables);
                            }
                            return GetVariableResultCondition(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                case OperandType.Operation:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            return GetResultConstantCondition(globalVariables, conditionalVariables);
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetResultGlobalVariableCondition(globalVariables, conditionalVariables);
                            }
                            return GetResultVariableCondition(globalVariables, conditionalVariables);
                        case OperandType.Operation:
                            return GetResultResultCondition(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An unknown left operand type is a syntactic error reported before the right side
                // is examined.
                default:
                    _operandMessages.AddSyntacticError(_leftOperandSource, MessageCode.InvalidLeftOperandType);
                    return null;
            }
        }

        /// <summary>
        /// Plain counterpart of GetActionVariableConstantEffect. Assignment picks a zero, one or
        /// general class silently. Sum and subtraction assignments warn on 0 and use a dedicated
        /// class for 1. Multiplication assignment only warns on 0 or 1, and division assignment by
        /// 0 records an error and returns null.
        /// </summary>
        private IEffect GetVariableConstantEffect()
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    if (constant == 0.0f)
                    {
                        return new VariableZeroAssignment(variableIndex);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneAssignment(variableIndex);
                    }
                    return new VariableConstantAssignment(variableIndex, constant);
                // Example: adding 0 to variable 2 warns and builds
                // VariableConstantSumAssignment(2, 0), while adding 1 builds
                // VariableOneSumAssignment(2).
                case OperationType.SumAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSumAssignment(variableIndex);
                    }
                    return new VariableConstantSumAssignment(variableIndex, constant);
                case OperationType.SubtractionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSubtractionAssignment(variableIndex);
                    }
                    return new VariableConstantSubtractionAssignment(variableIndex, constant);
                // The two independent checks cannot both hold. The general class is built whatever
                // the value, including 0 and 1.
                case OperationType.MultiplicationAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new VariableConstantMultiplicationAssignment(variableIndex, constant);
                // The zero check returns before any node is created. Dividing by 1 warns and
                // builds VariableConstantDivisionAssignment with 1.
                case OperationType.DivisionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new VariableConstantDivisionAssignment(variableIndex, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Global counterpart of GetVariableConstantEffect, with the same warnings, error and class
        /// choices; the array is passed to each node together with the index.
        /// </summary>
        private IEffect GetGlobalVariableConstantEffect(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    if (constant == 0.0f)
                    {
                        return new GlobalVariableZeroAssignment(variableIndex, globalVariables);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneAssignment(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantAssignment(variableIndex, constant, globalVariables);
                case OperationType.SumAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSumAssignment(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantSumAssignment(variableIndex, constant, globalVariables);
                case OperationType.SubtractionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSubtractionAssignment(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantSubtractionAssignment(variableIndex, constant, globalVariables);
                // The checks are chained with else here, which adds the same messages as separate
                // checks, since a value is never both 0 and 1.
                case OperationType.MultiplicationAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new GlobalVariableConstantMultiplicationAssignment(variableIndex, constant, globalVariables);
                case OperationType.DivisionAssignment:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new GlobalVariableConstantDivisionAssignment(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes one local variable from another. GetEffect does not flag the right local variable
        /// before calling this, and this builder does not receive conditionalVariables.
        /// </summary>
        private IEffect GetVariableVariableEffect()
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new VariableVariableAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.SumAssignment:
                    return new VariableVariableSumAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.SubtractionAssignment:
                    return new VariableVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.MultiplicationAssignment:
                    return new VariableVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex);
                case OperationType.DivisionAssignment:
                    return new VariableVariableDivisionAssignment(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a global variable from a local one. The array goes to each node along with both
        /// indexes.
        /// </summary>
        private IEffect GetGlobalVariableVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new GlobalVariableVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new GlobalVariableVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new GlobalVariableVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new GlobalVariableVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new GlobalVariableVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a local variable from a global one. The right index refers into globalVariables.
        /// </summary>
        private IEffect GetVariableGlobalVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new VariableGlobalVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new VariableGlobalVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new VariableGlobalVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new VariableGlobalVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new VariableGlobalVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes one global variable from another. Both indexes refer into globalVariables.
        /// </summary>
        private IEffect GetGlobalVariableGlobalVariableEffect(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new GlobalVariableGlobalVariableAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SumAssignment:
                    return new GlobalVariableGlobalVariableSumAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new GlobalVariableGlobalVariableSubtractionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new GlobalVariableGlobalVariableMultiplicationAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.DivisionAssignment:
                    return new GlobalVariableGlobalVariableDivisionAssignment(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Writes a local variable from the result of the operation on the right. The
        /// sub-expression is built first with both arrays, so it can flag the local variables it
        /// reads, while the target index is not flagged.
        /// </summary>
        private IEffect GetVariableResultEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new VariableResultAssignment(variableIndex, function);
                case OperationType.SumAssignment:
                    return new VariableResultSumAssignment(variableIndex, function);
                case OperationType.SubtractionAssignment:
                    return new VariableResultSubtractionAssignment(variableIndex, function);
                case OperationType.MultiplicationAssignment:
                    return new VariableResultMultiplicationAssignment(variableIndex, function);
                case OperationType.DivisionAssignment:
                    return new VariableResultDivisionAssignment(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable target with an operation on the right. conditionalVariables is passed on
        /// so that the sub-expression can flag local reads.
        /// </summary>
        private IEffect GetGlobalVariableResultEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Assignment:
                    return new GlobalVariableResultAssignment(variableIndex, function, globalVariables);
                case OperationType.SumAssignment:
                    return new GlobalVariableResultSumAssignment(variableIndex, function, globalVariables);
                case OperationType.SubtractionAssignment:
                    return new GlobalVariableResultSubtractionAssignment(variableIndex, function, globalVariables);
                case OperationType.MultiplicationAssignment:
                    return new GlobalVariableResultMultiplicationAssignment(variableIndex, function, globalVariables);
                case OperationType.DivisionAssignment:
                    return new GlobalVariableResultDivisionAssignment(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotEffect);
                    return null;
            }
        }

        /// <summary>
        /// Entry point for plain effects, with the same checks and dispatch as GetActionEffect. The
        /// left operand must be a variable; then the right type and both global flags choose one of
        /// eight builders. conditionalVariables reaches only the two builders with an operation on
        /// the right.
        /// </summary>
        internal override IEffect GetEffect(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            // A constant or an operation as the target is rejected before the right side is
            // examined.
            if (_leftOperand.OperandType != OperandType.Variable)
            {
                _operandMessages.AddSemanticError(_leftOperandSource, MessageCode.LeftOperandMustBeVariable);
                return null;
            }
            switch (_rightOperand.OperandType)
            {
                case OperandType.Constant:
                    if (_leftOperand.IsGlobalVariable)
                    {
                        return GetGlobalVariableConstantEffect(globalVariables);
                    }
                    return GetVariableConstantEffect();
                // The right global flag is tested first, then the left one, giving four
                // variable-to-variable builders.
                case OperandType.Variable:
                    if (_rightOperand.IsGlobalVariable)
                    {
                        if (_leftOperand.IsGlobalVariable)
                        {
                            return GetGlobalVariableGlobalVariableEffect(globalVariables);
                        }
                        return GetVariableGlobalVariableEffect(globalVariables);
                    }
                    else if (_leftOperand.IsGlobalVariable)
                    {
                        return GetGlobalVariableVariableEffect(globalVariables);
                    }
                    return GetVariableVariableEffect();
                case OperandType.Operation:
                    if (_leftOperand.IsGlobalVariable)
                    {
                        return GetGlobalVariableResultEffect(globalVariables, conditionalVariables);
                    }
                    return GetVariableResultEffect(globalVariables, conditionalVariables);
                // An unknown right operand type is a syntactic error on the right operand.
                default:
                    _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                    return null;
            }
        }

        /// <summary>
        /// Plain counterpart of GetActionConstantVariableFunction. The right local index is flagged
        /// first; 1 selects dedicated Sum, Subtraction and Division classes, Multiplication only
        /// warns, and 0 warns in every kind while still building the general class.
        /// </summary>
        private IFunction GetConstantVariableFunction(Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                // 1 + v reuses VariableOneSum, the class v + 1 produces, because addition does not
                // depend on order.
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSum(variableIndex);
                    }
                    return new ConstantVariableSum(constant, variableIndex);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableSubtraction(variableIndex);
                    }
                    return new ConstantVariableSubtraction(constant, variableIndex);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ConstantVariableMultiplication(constant, variableIndex);
                // Example: 1 / v gives OneVariableDivision(v), 0 / v warns and gives
                // ConstantVariableDivision(0, v), and 3 / v gives ConstantVariableDivision(3, v).
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneVariableDivision(variableIndex);
                    }
                    return new ConstantVariableDivision(constant, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global-variable form of GetConstantVariableFunction. It has the same warnings and class
        /// choices, passes the array to each node and flags nothing.
        /// </summary>
        private IFunction GetConstantGlobalVariableFunction(Single[] globalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSum(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableSum(constant, variableIndex, globalVariables);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableSubtraction(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableSubtraction(constant, variableIndex, globalVariables);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ConstantGlobalVariableMultiplication(constant, variableIndex, globalVariables);
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new OneGlobalVariableDivision(variableIndex, globalVariables);
                    }
                    return new ConstantGlobalVariableDivision(constant, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Constant on the left, operation result on the right, built first with GetFunction. 1 + f
        /// reuses ResultOneSum, the class GetResultConstantFunction returns for f + 1, while 1 - f
        /// and 1 / f keep constant-first classes.
        /// </summary>
        private IFunction GetConstantResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Single constant = _leftOperand.ConstantValue;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    // The integer literals 0 and 1 are converted to Single, so these tests match
                    // 0.0f and 1.0f exactly.
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new ResultOneSum(function);
                    }
                    return new ConstantResultSum(constant, function);
                case OperationType.Subtraction:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new OneResultSubtraction(function);
                    }
                    return new ConstantResultSubtraction(constant, function);
                case OperationType.Multiplication:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ConstantResultMultiplication(constant, function);
                case OperationType.Division:
                    if (constant == 0)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1)
                    {
                        return new OneResultDivision(function);
                    }
                    return new ConstantResultDivision(constant, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Plain counterpart of GetActionVariableConstantFunction. The left local index is flagged
        /// first; 1 selects dedicated Sum and Subtraction classes, Multiplication warns on 0 or 1,
        /// and division by 0 records an error and returns null.
        /// </summary>
        private IFunction GetVariableConstantFunction(Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSum(variableIndex);
                    }
                    return new VariableConstantSum(variableIndex, constant);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new VariableOneSubtraction(variableIndex);
                    }
                    return new VariableConstantSubtraction(variableIndex, constant);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new VariableConstantMultiplication(variableIndex, constant);
                // Example: v / 0 yields null after RightOperandMustNotBeZero, v / 1 warns and
                // builds VariableConstantDivision(v, 1), and v / 4 builds
                // VariableConstantDivision(v, 4).
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new VariableConstantDivision(variableIndex, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global counterpart of GetVariableConstantFunction, with identical warnings, errors and
        /// handling of 0 and 1, and no flagging.
        /// </summary>
        private IFunction GetGlobalVariableConstantFunction(Single[] globalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSum(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantSum(variableIndex, constant, globalVariables);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new GlobalVariableOneSubtraction(variableIndex, globalVariables);
                    }
                    return new GlobalVariableConstantSubtraction(variableIndex, constant, globalVariables);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new GlobalVariableConstantMultiplication(variableIndex, constant, globalVariables);
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new GlobalVariableConstantDivision(variableIndex, constant, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Arithmetic on two local variables. Both indexes are flagged and kept in left-right
        /// order, which Subtraction and Division depend on.
        /// </summary>
        private IFunction GetVariableVariableFunction(Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new VariableVariableSum(leftVariableIndex, rightVariableIndex);
                case OperationType.Subtraction:
                    return new VariableVariableSubtraction(leftVariableIndex, rightVariableIndex);
                case OperationType.Multiplication:
                    return new VariableVariableMultiplication(leftVariableIndex, rightVariableIndex);
                case OperationType.Division:
                    return new VariableVariableDivision(leftVariableIndex, rightVariableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global variable on the left, local variable on the right: only the right index is
        /// flagged.
        /// </summary>
        private IFunction GetGlobalVariableVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[rightVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new GlobalVariableVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new GlobalVariableVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new GlobalVariableVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new GlobalVariableVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Local variable on the left, global variable on the right: only the left index is
        /// flagged.
        /// </summary>
        private IFunction GetVariableGlobalVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            conditionalVariables[leftVariableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new VariableGlobalVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new VariableGlobalVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new VariableGlobalVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new VariableGlobalVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Two global variables: nothing is flagged and conditionalVariables is not used.
        /// </summary>
        private IFunction GetGlobalVariableGlobalVariableFunction(Single[] globalVariables)
        {
            Int32 leftVariableIndex = _leftOperand.VariableIndex;
            Int32 rightVariableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new GlobalVariableGlobalVariableSum(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new GlobalVariableGlobalVariableSubtraction(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new GlobalVariableGlobalVariableMultiplication(leftVariableIndex, rightVariableIndex, globalVariables);
                case OperationType.Division:
                    return new GlobalVariableGlobalVariableDivision(leftVariableIndex, rightVariableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Local variable combined with the result of the operation on the right. The left index is
        /// flagged before the right function is built.
        /// </summary>
        private IFunction GetVariableResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new VariableResultSum(variableIndex, function);
                case OperationType.Subtraction:
                    return new VariableResultSubtraction(variableIndex, function);
                case OperationType.Multiplication:
                    return new VariableResultMultiplication(variableIndex, function);
                case OperationType.Division:
                    return new VariableResultDivision(variableIndex, function);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Global variable combined with the result of the operation on the right. Only the
        /// recursive call can flag local variables.
        /// </summary>
        private IFunction GetGlobalVariableResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            Int32 variableIndex = _leftOperand.VariableIndex;
            IFunction function = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new GlobalVariableResultSum(variableIndex, function, globalVariables);
                case OperationType.Subtraction:
                    return new GlobalVariableResultSubtraction(variableIndex, function, globalVariables);
                case OperationType.Multiplication:
                    return new GlobalVariableResultMultiplication(variableIndex, function, globalVariables);
                case OperationType.Division:
                    return new GlobalVariableResultDivision(variableIndex, function, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, constant on the right. The left function is built before the
        /// constant is folded, with the same 0 and 1 rules as GetVariableConstantFunction.
        /// </summary>
        private IFunction GetResultConstantFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Single constant = _rightOperand.ConstantValue;
            switch (_operationType)
            {
                case OperationType.Sum:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneSum(function);
                    }
                    return new ResultConstantSum(function, constant);
                case OperationType.Subtraction:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    if (constant == 1.0f)
                    {
                        return new ResultOneSubtraction(function);
                    }
                    return new ResultConstantSubtraction(function, constant);
                case OperationType.Multiplication:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeZero);
                    }
                    else if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ResultConstantMultiplication(function, constant);
                // A zero divisor returns null after the left child was already built, so that
                // child's flags and messages remain.
                case OperationType.Division:
                    if (constant == 0.0f)
                    {
                        _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustNotBeZero);
                        return null;
                    }
                    if (constant == 1.0f)
                    {
                        _operandMessages.AddSemanticWarning(_rightOperandSource, MessageCode.RightOperandShouldNotBeOne);
                    }
                    return new ResultConstantDivision(function, constant);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, local variable on the right. The left function is built first, then
        /// the right index is flagged.
        /// </summary>
        private IFunction GetResultVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            conditionalVariables[variableIndex] = true;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ResultVariableSum(function, variableIndex);
                case OperationType.Subtraction:
                    return new ResultVariableSubtraction(function, variableIndex);
                case OperationType.Multiplication:
                    return new ResultVariableMultiplication(function, variableIndex);
                case OperationType.Division:
                    return new ResultVariableDivision(function, variableIndex);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Result on the left, global variable on the right. The global index is never flagged.
        /// </summary>
        private IFunction GetResultGlobalVariableFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction function = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            Int32 variableIndex = _rightOperand.VariableIndex;
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ResultGlobalVariableSum(function, variableIndex, globalVariables);
                case OperationType.Subtraction:
                    return new ResultGlobalVariableSubtraction(function, variableIndex, globalVariables);
                case OperationType.Multiplication:
                    return new ResultGlobalVariableMultiplication(function, variableIndex, globalVariables);
                case OperationType.Division:
                    return new ResultGlobalVariableDivision(function, variableIndex, globalVariables);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }
        /// <summary>
        /// Arithmetic on two operation results built recursively with the same arrays. The left
        /// child is built first, so its messages come before the right child's.
        /// </summary>
        private IFunction GetResultResultFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            IFunction firstFunction = _leftOperand.GetFunction(globalVariables, conditionalVariables);
            IFunction secondFunction = _rightOperand.GetFunction(globalVariables, conditionalVariables);
            switch (_operationType)
            {
                case OperationType.Sum:
                    return new ResultResultSum(firstFunction, secondFunction);
                case OperationType.Subtraction:
                    return new ResultResultSubtraction(firstFunction, secondFunction);
                case OperationType.Multiplication:
                    return new ResultResultMultiplication(firstFunction, secondFunction);
                case OperationType.Division:
                    return new ResultResultDivision(firstFunction, secondFunction);
                default:
                    _operationMessages.AddSemanticError(_source, MessageCode.OperationIsNotFunction);
                    return null;
            }
        }

        /// <summary>
        /// Entry point for plain functions, dispatched like GetFunction's action counterpart: left
        /// type, then right type, then global flags. In this file, parents read a both-constant
        /// child through ConstantValue, since it reports Constant, so it does not arrive here
        /// through the builders.
        /// </summary>
        internal override IFunction GetFunction(Single[] globalVariables, Boolean[] conditionalVariables)
        {
            switch (_leftOperand.OperandType)
            {
                case OperandType.Constant:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetConstantGlobalVariableFunction(globalVariables);
                            }
                            return GetConstantVariableFunction(conditionalVariables);
                        case OperandType.Operation:
                            return GetConstantResultFunction(globalVariables, conditionalVariables);
                        // Two constants, or an unknown right type, record a semantic error on the
                        // right operand and return null.
                        default:
                            _operandMessages.AddSemanticError(_rightOperandSource, MessageCode.RightOperandMustBeConstant);
                            return null;
                    }
                case OperandType.Variable:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetGlobalVariableConstantFunction(globalVariables);
                            }
                            return GetVariableConstantFunction(conditionalVariables);
                        case OperandType.Variable:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                if (_rightOperand.IsGlobalVariable)
                                {
                                    return GetGlobalVariableGlobalVariableFunction(globalVariables);
                                }
                                return GetGlobalVariableVariableFunction(globalVariables, conditionalVariables);
                            }
                            else if (_rightOperand.IsGlobalVariable)
                            {
                                return GetVariableGlobalVariableFunction(globalVariables, conditionalVariables);
                            }
                            return GetVariableVariableFunction(conditionalVariables);
                        case OperandType.Operation:
                            if (_leftOperand.IsGlobalVariable)
                            {
                                return GetGlobalVariableResultFunction(globalVariables, conditionalVariables);
                            }
                            return GetVariableResultFunction(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An operation on the left accepts any of the three right types; a global variable
                // on the right is routed separately from a local one.
                case OperandType.Operation:
                    switch (_rightOperand.OperandType)
                    {
                        case OperandType.Constant:
                            return GetResultConstantFunction(globalVariables, conditionalVariables);
                        case OperandType.Variable:
                            if (_rightOperand.IsGlobalVariable)
                            {
                                return GetResultGlobalVariableFunction(globalVariables, conditionalVariables);
                            }
                            return GetResultVariableFunction(globalVariables, conditionalVariables);
                        case OperandType.Operation:
                            return GetResultResultFunction(globalVariables, conditionalVariables);
                        default:
                            _operandMessages.AddSyntacticError(_rightOperandSource, MessageCode.InvalidRightOperandType);
                            return null;
                    }
                // An unknown left operand type is a syntactic error, and the right side is not
                // examined.
                default:
                    _operandMessages.AddSyntacticError(_leftOperandSource, MessageCode.InvalidLeftOperandType);
                    return null;
            }
        }
    }
}
