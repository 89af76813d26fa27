/*
 * Tests whether one slot of the shared array holds anything other than exactly 1, including NaN.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableOneInequality : ICondition {

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		public GlobalVariableOneInequality(int globalVariableIndex, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_globalVariables = globalVariables;
		}

		public bool IsTrueIn(State state) {
			// The comparison is exact: 1.0000001 counts as different, so accumulated rounding
			// error makes this true.
			return _globalVariables[_globalVariableIndex] != 1f;
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " != 1";
		}

	}

}
