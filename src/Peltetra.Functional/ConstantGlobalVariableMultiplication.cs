/*
 * Function returning a fixed float times one entry of a shared global-variable array; the entry is
 * read on every call, so writes to that array show up in later results.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantGlobalVariableMultiplication : IFunction
    {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;

        public ConstantGlobalVariableMultiplication(float constantValue, int globalVariableIndex, float[] globalVariables)
        {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public float GetResultIn(State state)
        {
            // Float overflow yields infinity rather than throwing, e.g. 1e30 * 1e30.
            return _constantValue * _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return _constantValue + " * gv" + _globalVariableIndex;
        }
    }
}
