/*
 * Function returning 1 minus one entry of a shared global-variable array, with the entry read on
 * each call rather than at construction.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneGlobalVariableSubtraction : IFunction
    {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;

        public OneGlobalVariableSubtraction(int globalVariableIndex, float[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public float GetResultIn(State state)
        {
            // An entry of 0.25 gives 0.75 and an entry of 3 gives -2; the state argument plays no
            // part.
            return 1f - _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return "1 - gv" + _globalVariableIndex;
        }
    }
}
