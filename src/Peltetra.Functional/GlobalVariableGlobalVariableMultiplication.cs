/*
 * Returns the product of two slots of the shared array without writing anything back. The state
 * argument does not affect the result.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableGlobalVariableMultiplication : IFunction {

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		public GlobalVariableGlobalVariableMultiplication(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		public float GetResultIn(State state) {
			// Passing the same index twice squares the slot, so gv2 = 3 yields 9. Products past
			// float range become infinity.
			return _globalVariables[_globalVariableIndex] * _globalVariables[_otherGlobalVariableIndex];
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " * gv" + _otherGlobalVariableIndex;
		}

	}

}
