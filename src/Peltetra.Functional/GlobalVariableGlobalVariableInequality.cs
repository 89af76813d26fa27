/*
 * Tests whether two slots of the shared array differ, reading both current values each time it is
 * evaluated. ToString prints it as, for example, gv0 != gv3.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableGlobalVariableInequality : ICondition {

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		public GlobalVariableGlobalVariableInequality(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		public bool IsTrueIn(State state) {
			// Any NaN operand makes this true, even when both indices name the same slot.
			return _globalVariables[_globalVariableIndex] != _globalVariables[_otherGlobalVariableIndex];
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " != gv" + _otherGlobalVariableIndex;
		}

	}

}
