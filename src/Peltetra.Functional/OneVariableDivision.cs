/*
 * Function returning 1 divided by the state's variable at the stored index, e.g. 4 gives 0.25 and
 * a zero gives an infinity; the index is checked only when the variable is read.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneVariableDivision : IFunction
    {
        private readonly int _variableIndex;

        public OneVariableDivision(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        public float GetResultIn(State state)
        {
            return 1f / state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return "1 / v" + _variableIndex;
        }
    }
}
