/*
 * Condition true when a fixed float is less than or equal to one entry of a shared global-variable
 * array, read on each evaluation; the state argument is unused.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantGlobalVariableNonSuperiority : ICondition
    {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;

        public ConstantGlobalVariableNonSuperiority(float constantValue, int globalVariableIndex, float[] globalVariables)
        {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public bool IsTrueIn(State state)
        {
            // Constant 1 against entry 1 is true and against 0.5 false; NaN makes it false.
            return _constantValue <= _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return _constantValue + " <= gv" + _globalVariableIndex;
        }
    }
}
