/*
 * Copies the value of one slot of a shared float array into another slot when applied. Both
 * indices refer to the single array reference given at construction.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableGlobalVariableAssignment : IEffect {

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		public GlobalVariableGlobalVariableAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		public void ApplyTo(State state) {
			// The source is read before the write, so gv0 = gv1 with gv1 holding 4 leaves gv0 at
			// 4. Equal indices leave the array unchanged.
			_globalVariables[_globalVariableIndex] = _globalVariables[_otherGlobalVariableIndex];
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " = gv" + _otherGlobalVariableIndex;
		}

	}

}
