/*
 * Tests whether one slot of the shared array exactly equals a stored constant. The array is read
 * on each call rather than at construction.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

	[Serializable]
	[System.CLSCompliant(true)]
	public sealed class GlobalVariableConstantEquality : ICondition {

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		public GlobalVariableConstantEquality(int globalVariableIndex, float constantValue, float[] globalVariables) {
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
			_globalVariables = globalVariables;
		}

		public bool IsTrueIn(State state) {
			// The float comparison is exact: a value off by its last bit fails, and NaN never
			// compares equal.
			return _globalVariables[_globalVariableIndex] == _constantValue;
		}

		public override string ToString() {
			return "gv" + _globalVariableIndex + " == " + _constantValue;
		}

	}

}
