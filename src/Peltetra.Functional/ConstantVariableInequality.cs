/*
 * Condition true when the state's variable at the stored index differs from a fixed float.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantVariableInequality : ICondition
    {
        private readonly float _constantValue;
        private readonly int _variableIndex;

        public ConstantVariableInequality(float constantValue, int variableIndex)
        {
            _constantValue = constantValue;
            _variableIndex = variableIndex;
        }

        public bool IsTrueIn(State state)
        {
            // This is the opposite of exact equality: NaN on either side makes it true, e.g. 1 !=
            // NaN.
            return _constantValue != state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return _constantValue + " != v" + _variableIndex;
        }
    }
}
