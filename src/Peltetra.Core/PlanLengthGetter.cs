/*
 * Exposes a state's plan length, the number of steps counted from the root through SetParent, as a
 * float for numeric expressions.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// Simple numeric function. Returns plan length as a float number.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class PlanLengthGetter : IFunction {

        public PlanLengthGetter() {
        }

        public float GetResultIn(State state) {
            return state.PlanLength;
        }

        public override string ToString() {
            return "planLength";
        }
    }
}
