/*
 * Sets one slot of a shared float array to 1 when applied. The value is fixed in code rather than
 * passed in.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneAssignment : IEffect {

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		public GlobalVariableOneAssignment(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		public void ApplyTo(State state) {
			// Repeated applications give the same result. An out-of-range index throws here, not
			// in the constructor.
			_globalVariables[_globalVariableIndex] = 1f;
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " = 1";
		}

	}

}
