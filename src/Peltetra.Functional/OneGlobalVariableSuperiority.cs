/*
 * Condition that holds when the global variable at the stored index is below 1 (1 > gv), ignoring
 * the state passed to IsTrueIn.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneGlobalVariableSuperiority : ICondition
    {
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Held by reference, so writes to the caller's array are seen at evaluation, and a bad
        /// index only throws there.
        /// </summary>
        private readonly float[] _globalVariables;

        public OneGlobalVariableSuperiority(int globalVariableIndex, float[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public bool IsTrueIn(State state)
        {
            return 1f > _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return "1 > gv" + _globalVariableIndex;
        }
    }
}
