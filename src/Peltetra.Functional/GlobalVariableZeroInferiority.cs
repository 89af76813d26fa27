/*
 * Condition true when one entry of a shared global-variable array is negative; the entry is read
 * at evaluation and the state argument is ignored.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class GlobalVariableZeroInferiority : ICondition
    {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;

        public GlobalVariableZeroInferiority(int globalVariableIndex, float[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public bool IsTrueIn(State state)
        {
            // Negative zero is not below 0f, so -0 gives false, as does NaN.
            return _globalVariables[_globalVariableIndex] < 0f;
        }

        public override string ToString()
        {
            return "gv" + _globalVariableIndex + " < 0";
        }
    }
}
