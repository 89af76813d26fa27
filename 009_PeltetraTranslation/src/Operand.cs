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

        internal virtual OperationType OperationType
        {
            get { return OperationType.SetGlobalVariableValue; }
        }

        internal bool IsCondition
        {
            get
            {
                switch (OperationType)
                {
                    case OperationType.CheckVariableValue:
                    case OperationType.CheckVariableRelation:
                    case OperationType.CheckVariableRelationConstant:

                    case OperationType.CheckOperation:
                    case OperationType.CheckOperationConstant:

                    case OperationType.And:
                    case OperationType.Or:
                    case OperationType.Not:
                        return true;
                }

                return false;
            }
        }

        internal bool IsEffect
        {
            get
            {
                switch (OperationType)
                {
                    case OperationType.SetGlobalVariableValue:
                    case OperationType.SetGlobalVariableValueWithQuantity:
                    case OperationType.SetGlobalVariableValueFromArray:
                    case OperationType.IncreaseGlobalVariableValue:
                    case OperationType.Conditional:
                        return true;
                }

                return false;
            }
        }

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
