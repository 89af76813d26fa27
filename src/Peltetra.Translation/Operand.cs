/*
 * Base for operands of numeric conditions and effects. Its virtual members supply defaults: index
 * 0, not global, constant 0, an assignment operation, and null from each Get factory. A subclass
 * overrides only what its kind needs. IsCondition and IsEffect classify the operation type. The
 * Get methods build runtime conditions, effects and functions bound to the given global and
 * conditional variable arrays.
 */
using System;
using Peltetra.Core;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    internal abstract class Operand
    {
        internal Operand()
        {
        }

        /// <summary>
        /// Meaningful only for variable operands; other kinds keep the default 0.
        /// </summary>
        internal virtual int VariableIndex
        {
            get
            {
                return 0;
            }
        }
        internal virtual bool IsGlobalVariable
        {
            get
            {
                return false;
            }
        }

        internal virtual float ConstantValue
        {
            get
            {
                return 0;
            }
        }

        internal abstract OperandType OperandType { get; }

        /// <summary>
        /// Defaults to Assignment, so an operand whose subclass does not override this counts as an
        /// effect, not a condition.
        /// </summary>
        internal virtual OperationType OperationType
        {
            get { return OperationType.Assignment; }
        }

        internal bool IsCondition
        {
            get
            {
                // Comparisons and the two logical connectives are conditions; any operation type
                // not listed yields false.
                switch (OperationType)
                {
                    case OperationType.Inferiority:
                    case OperationType.NonSuperiority:
                    case OperationType.Equality:

                    case OperationType.Inequality:
                    case OperationType.NonInferiority:

                    case OperationType.Superiority:
                    case OperationType.Conjunction:
                    case OperationType.Disjunction:
                        return true;
                }

                return false;
            }
        }

        internal bool IsEffect
        {
            get
            {
                // Plain and compound assignments are effects; no listed type is also a condition,
                // though a type may be neither.
                switch (OperationType)
                {
                    case OperationType.Assignment:
                    case OperationType.SumAssignment:
                    case OperationType.SubtractionAssignment:
                    case OperationType.MultiplicationAssignment:
                    case OperationType.DivisionAssignment:
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Each factory returns null unless overridden, so callers must expect null for operand
        /// kinds that do not build that object.
        /// </summary>
        internal virtual IActionCondition GetActionCondition(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }

        internal virtual IActionEffect GetActionEffect(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }

        internal virtual IActionFunction GetActionFunction(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }

        internal virtual ICondition GetCondition(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }

        internal virtual IEffect GetEffect(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }

        internal virtual IFunction GetFunction(
            float[] globalVariables, bool[] conditionalVariables)
        {
            return null;
        }
    }
}
