/*
 * Conditions, value functions and effects whose left operand is a state slot found through the
 * action's Variables.
 */
using System;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Functional {
    /// <summary>
    /// Effect that lowers one state slot by a fixed amount. The slot is found in two steps:
    /// _actionVariableIndex picks a position in action.Variables, and the number stored there is
    /// the index used on state.Variables. Every field is readonly and set only in the constructor,
    /// so one instance can be shared by many actions. Each action then steers it to its own slot
    /// through its own Variables.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantSubtractionAssignment : IActionEffect {
        /// <summary>
        /// Position within action.Variables, not a state slot. Every class in this file reads the
        /// target slot through this double lookup. It must be a valid position for every action the
        /// instance is applied to.
        /// </summary>
        private readonly int _actionVariableIndex;
        /// <summary>
        /// Fixed at construction and subtracted unchanged on every application.
        /// </summary>
        private readonly float _constantValue;
        public ActionVariableConstantSubtractionAssignment(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        /// <summary>
        /// The compound assignment looks up the slot once, then reads, subtracts and writes it
        /// back. Example: action.Variables is {4, 7}, _actionVariableIndex is 1 and slot 7 holds
        /// 10; with a constant of 2.5, slot 7 becomes 7.5. Applying the effect again lowers it to
        /// 5, because nothing bounds the result.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] -= _constantValue;
        }
        /// <summary>
        /// This is an overload that takes the action, not an override of object.ToString, so a call
        /// with no argument still returns the type name. The text shows the resolved slot number,
        /// for example "v7 -= 2.5". The float is formatted by its default ToString, which follows
        /// the current culture, so some cultures print "2,5".
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " -= " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that raises one state slot by a fixed amount, through the same two-step slot lookup
    /// as the subtraction effect above.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantSumAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantSumAssignment(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        /// <summary>
        /// The result is rounded to float precision, so a small constant can vanish against a large
        /// value. Example: slot holds 16777216 and the constant is 1; the sum rounds back to
        /// 16777216 and the slot does not change.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] += _constantValue;
        }
        /// <summary>
        /// Shows the slot number, not the position in action.Variables, so two actions sharing this
        /// instance can print different text.
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " += " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that overwrites a state slot with one entry of a float array held outside the state.
    /// The old slot value is never read.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        /// <summary>
        /// Also a position in action.Variables, not a direct index into _globalVariables. The
        /// number stored at that position is what indexes the array, so each action also chooses
        /// which array entry is used.
        /// </summary>
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Only the reference is stored; the constructor makes no copy. Writes that other code
        /// makes to the same array after construction are seen by the next call. The same holds for
        /// every global-variable class in this file.
        /// </summary>
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableAssignment(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Example: action.Variables is {4, 9, 2}, _actionVariableIndex is 0 and
        /// _globalVariableIndex is 2. Slot 4 of the state receives _globalVariables[2]. The right
        /// side is read before the store happens.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]];
        }
        /// <summary>
        /// The "gv" prefix marks an index into the global array, as opposed to "v" for a state
        /// slot. Both numbers are the values found in action.Variables.
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Function that divides a state slot by an entry of the global array and returns the quotient.
    /// It only reads the state and writes nothing.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableDivision : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableDivision(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Float division never throws. Example: 6 / 0 gives positive infinity, -6 / 0 gives
        /// negative infinity, and 0 / 0 gives NaN. Callers that compare or store the result must
        /// expect these values.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] / _globalVariables[action.Variables[_globalVariableIndex]];
        }
        /// <summary>
        /// No parentheses are added because both operands are single names. The Result classes
        /// below wrap nested text in parentheses instead.
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " / gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Effect that divides a state slot in place by an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableDivisionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableDivisionAssignment(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// A zero divisor writes infinity or NaN into the slot. NaN then stays NaN through later
        /// arithmetic and makes every ordered comparison on that slot false.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] /= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " /= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when a state slot holds exactly the same float as an entry of the
    /// global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableEquality(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Exact float equality with no tolerance. A NaN on either side gives false, even NaN
        /// against NaN, while -0 and 0 compare equal.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] == _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when a state slot and an entry of the global array differ.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableInequality(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Returns the exact negation of the equality condition for every input. A NaN on either
        /// side makes it true.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] != _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly below an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableInferiority(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Strict comparison. Example: 3 &lt; 3 is false and 2.9 &lt; 3 is true. A NaN on either
        /// side gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] < _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns the product of a state slot and an entry of the global array. The
    /// state is not changed.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableMultiplication : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableMultiplication(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Example: slot 2.5 times entry 4 gives 10. Infinity times 0 gives NaN rather than an
        /// exception.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] * _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " * gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Effect that multiplies a state slot in place by an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableMultiplicationAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableMultiplicationAssignment(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// A slot at 0 stays at 0 for any finite entry, and an entry of 0 clears the slot. That
        /// holds unless the other side is infinite or NaN, which gives NaN.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] *= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " *= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is at least an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableNonInferiority(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// This is not the logical negation of the strict less-than condition. With NaN on either
        /// side, both this and the less-than condition return false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] >= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is at most an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableNonSuperiority(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Example: 3 &lt;= 3 is true and 3.1 &lt;= 3 is false. A NaN on either side gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] <= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns a state slot minus an entry of the global array. The operand order is
    /// fixed: the slot always comes first.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableSubtraction(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Example: slot 5 and entry 8 give -3. Swapping the roles would need a different class,
        /// since the slot is always the left operand.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] - _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " - gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Effect that subtracts an entry of the global array from a state slot in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableSubtractionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableSubtractionAssignment(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// The slot index is resolved once by the compound assignment. The array entry is read once
        /// per call, so later changes to the shared array show up in later applications.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] -= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " -= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns the sum of a state slot and an entry of the global array, leaving the
    /// state unchanged.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableSum : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableSum(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Float addition is commutative, so this gives the same value as the reversed sum. The
        /// printed text still puts the slot first.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] + _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " + gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Effect that adds an entry of the global array to a state slot in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableSumAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableSumAssignment(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Example: slot 10 and entry -4 leave the slot at 6. A NaN entry turns the slot into NaN.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] += _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " += gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly above an entry of the global array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableGlobalVariableSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionVariableGlobalVariableSuperiority(int actionVariableIndex, int globalVariableIndex, float[] globalVariables) {
            _actionVariableIndex = actionVariableIndex;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Strict greater-than. Equal values give false, and a NaN on either side gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] > _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Effect that sets a state slot to exactly 1, whatever it held before, without reading the
    /// state first.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        public ActionVariableOneAssignment(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Writes the float literal 1 directly, so no rounding is involved.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] = 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = 1";
        }
    }

    /// <summary>
    /// Condition that holds only when a state slot is exactly 1.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneEquality(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// No tolerance is applied. Example: 0.99999994, the float just below 1, gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] == 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == 1";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is anything other than exactly 1, NaN included.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneInequality(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// The negation of the equality check for every input, so a NaN slot makes it true.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] != 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != 1";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly below 1.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Example: 0.5 gives true, 1 gives false, and NaN gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] < 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < 1";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is 1 or more.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneNonInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// A NaN slot gives false here and also in the strict below-1 condition, so the two do not
        /// cover every value between them.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] >= 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= 1";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is 1 or less.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneNonSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Example: -3 and 1 both give true, 1.0000001 gives false, and NaN gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] <= 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= 1";
        }
    }

    /// <summary>
    /// Function that returns a state slot minus 1 without writing it back. Pair it with a Result
    /// effect below to store the value.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        public ActionVariableOneSubtraction(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Example: slot 3 gives 2. The state still holds 3 after the call.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] - 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " - 1";
        }
    }

    /// <summary>
    /// Effect that lowers a state slot by 1 in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneSubtractionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        public ActionVariableOneSubtractionAssignment(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// No lower bound is applied. Example: repeated application walks 2, 1, 0, -1 and so on.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] -= 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " -= 1";
        }
    }

    /// <summary>
    /// Function that returns a state slot plus 1 without changing the state.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneSum : IActionFunction {
        private readonly int _actionVariableIndex;
        public ActionVariableOneSum(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Precision limits apply. At 16777216 the sum rounds back to 16777216, so the result
        /// equals the input.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] + 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " + 1";
        }
    }

    /// <summary>
    /// Effect that raises a state slot by 1 in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneSumAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        public ActionVariableOneSumAssignment(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Used as a counter, the slot stops growing once it reaches 16777216, because adding 1 at
        /// that size rounds back to the same float.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] += 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " += 1";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly above 1.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableOneSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableOneSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// Example: 1.0000001 gives true, 1 gives false, and NaN gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] > 1f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > 1";
        }
    }

    /// <summary>
    /// Effect that stores the result of any IActionFunction into a state slot. The function
    /// receives the same state and action, so slot positions inside it refer to the same
    /// action.Variables. Functions from this file can be nested to build larger expressions.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        /// <summary>
        /// The constructor does not check this for null. A null function fails only later, at the
        /// first call of ApplyTo or ToString.
        /// </summary>
        private readonly IActionFunction _function;
        public ActionVariableResultAssignment(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        /// <summary>
        /// The whole function is evaluated before the store, so it may read the target slot itself.
        /// Example: with an ActionVariableOneSum on the same position, slot 4 holding 4 becomes 5.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] = _function.GetResultIn(state, action);
        }
        /// <summary>
        /// Parentheses around the nested text keep the grouping visible, for example "v3 = (v3 +
        /// 1)". Nested Result classes add their own parentheses at each level.
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Function that divides a state slot by the value of a nested function. Evaluation recurses
    /// through every nesting level on each call, so deep nesting costs one stack frame per level.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultDivision : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultDivision(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        /// <summary>
        /// C# evaluates operands left to right, so the slot is read before the nested function
        /// runs. A zero from the nested function gives infinity or NaN, not an exception.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] / _function.GetResultIn(state, action);
        }
        /// <summary>
        /// Example text: "v2 / (v5 - 1)". The division applies to the whole parenthesised
        /// expression, matching how GetResultIn computes it.
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " / (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Effect that divides a state slot in place by the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultDivisionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultDivisionAssignment(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        /// <summary>
        /// In the compound assignment, C# fetches the slot's current value before evaluating the
        /// right operand. The nested function therefore sees the state before this write, and only
        /// then is the quotient stored.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] /= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " /= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that compares a state slot for exact equality with the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultEquality(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        /// <summary>
        /// Both sides are recomputed on every call and nothing is cached, so the result follows the
        /// current state. A NaN from either side gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] == _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot differs from the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultInequality(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // The negation of the equality version for every input. A NaN from either side makes
            // it true.
            return state.Variables[action.Variables[_actionVariableIndex]] != _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly below the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultInferiority(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // Example: slot 2 with a nested v5 + 1 where v5 holds 1 gives 2 < 2, which is false.
            return state.Variables[action.Variables[_actionVariableIndex]] < _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Function that multiplies a state slot by the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultMultiplication : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultMultiplication(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            // Example: slot 3 times a nested v4 - 1 where v4 holds 5 gives 3 * 4, which is 12.
            return state.Variables[action.Variables[_actionVariableIndex]] * _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " * (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Effect that multiplies a state slot in place by the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultMultiplicationAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultMultiplicationAssignment(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public void ApplyTo(State state, Action action) {
            // The nested function is evaluated once per application, after the slot's current
            // value has been read. A nested result of 0 clears the slot.
            state.Variables[action.Variables[_actionVariableIndex]] *= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " *= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is at least the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultNonInferiority(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // NaN on either side gives false here and in the strict less-than version, so together
            // they do not cover every input.
            return state.Variables[action.Variables[_actionVariableIndex]] >= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is at most the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultNonSuperiority(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // Example: slot 4 with a nested v6 * v7 where both hold 2 gives 4 <= 4, which is true.
            return state.Variables[action.Variables[_actionVariableIndex]] <= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Function that returns a state slot minus the value of a nested function. The slot is always
    /// the left operand.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultSubtraction(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            // Example: slot 10 and a nested value of 4 give 6. The nested function is called once
            // per evaluation.
            return state.Variables[action.Variables[_actionVariableIndex]] - _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " - (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Effect that subtracts the value of a nested function from a state slot in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultSubtractionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultSubtractionAssignment(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public void ApplyTo(State state, Action action) {
            // If the nested function reads this same slot, it sees the value before the
            // subtraction. Example: v2 -= (v2 - 1) with v2 at 5 gives 5 - 4, which is 1.
            state.Variables[action.Variables[_actionVariableIndex]] -= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " -= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Function that returns a state slot plus the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultSum : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultSum(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            // Example: slot 1.5 and a nested value of 2.5 give 4. The state is not written.
            return state.Variables[action.Variables[_actionVariableIndex]] + _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " + (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Effect that adds the value of a nested function to a state slot in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultSumAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultSumAssignment(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public void ApplyTo(State state, Action action) {
            // Example: v1 += (v1 + v2) with v1 at 3 and v2 at 4 gives 3 + 7, which is 10. The
            // nested sum was computed from the value before the write.
            state.Variables[action.Variables[_actionVariableIndex]] += _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " += (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly above the value of a nested function.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableResultSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly IActionFunction _function;
        public ActionVariableResultSuperiority(int actionVariableIndex, IActionFunction function) {
            _actionVariableIndex = actionVariableIndex;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // Equal values give false, and a NaN from either side gives false.
            return state.Variables[action.Variables[_actionVariableIndex]] > _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Effect that copies one state slot into another. Both slots are found through two positions
    /// of the same action.Variables.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        /// <summary>
        /// Second position in action.Variables. It may hold the same number as the first position,
        /// in which case both operands are one slot.
        /// </summary>
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableAssignment(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            // Example: action.Variables is {4, 9}, with positions 0 and 1. Slot 4 receives the
            // value of slot 9. If both positions map to the same slot, the state is left
            // unchanged.
            state.Variables[action.Variables[_actionVariableIndex]] = state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Function that divides one state slot by another without changing the state.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableDivision : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableDivision(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // When both positions map to the same slot, the result is 1 for any finite nonzero
            // value. It is NaN for 0, for infinity and for NaN.
            return state.Variables[action.Variables[_actionVariableIndex]] / state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " / v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that divides one state slot in place by another.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableDivisionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableDivisionAssignment(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            // Example: slot 4 at 9 and slot 9 at 3 leave slot 4 at 3. A divisor slot of 0 writes
            // infinity or NaN.
            state.Variables[action.Variables[_actionVariableIndex]] /= state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " /= v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when two state slots hold exactly the same float.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableEquality(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // When both positions map to the same slot, this is true unless that slot is NaN.
            return state.Variables[action.Variables[_actionVariableIndex]] == state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when two state slots differ.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableInequality(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // This is true for a NaN slot even when both positions map to the same slot.
            return state.Variables[action.Variables[_actionVariableIndex]] != state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when the first state slot is strictly below the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableInferiority(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Always false when both positions map to the same slot, because no value is below
            // itself.
            return state.Variables[action.Variables[_actionVariableIndex]] < state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns the product of two state slots.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableMultiplication : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableMultiplication(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // When both positions map to the same slot, this returns the square of that slot.
            // Example: 3 gives 9.
            return state.Variables[action.Variables[_actionVariableIndex]] * state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " * v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that multiplies the first state slot in place by the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableMultiplicationAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableMultiplicationAssignment(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            // When both positions map to the same slot, each application squares the slot.
            // Example: 3 becomes 9 and then 81, and it overflows to infinity after a few more
            // steps.
            state.Variables[action.Variables[_actionVariableIndex]] *= state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " *= v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when the first state slot is at least the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableNonInferiority(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // When both positions map to the same slot, this is true for any value except NaN.
            return state.Variables[action.Variables[_actionVariableIndex]] >= state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when the first state slot is at most the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableNonSuperiority(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Example: slot 4 at 2 and slot 9 at 2 give true. A NaN in either slot gives false.
            return state.Variables[action.Variables[_actionVariableIndex]] <= state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns the first state slot minus the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableSubtraction(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // The order of the two positions decides the sign. Example: 2 and 7 give -5, while
            // swapping them gives 5.
            return state.Variables[action.Variables[_actionVariableIndex]] - state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " - v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that subtracts the second state slot from the first in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableSubtractionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableSubtractionAssignment(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            // When both positions map to the same slot, a finite value becomes 0. Infinity or NaN
            // becomes NaN.
            state.Variables[action.Variables[_actionVariableIndex]] -= state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " -= v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Function that returns the sum of two state slots.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableSum : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableSum(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // Example: slots holding 1.25 and 2.75 give 4. The state is left unchanged.
            return state.Variables[action.Variables[_actionVariableIndex]] + state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " + v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that adds the second state slot to the first in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableSumAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableSumAssignment(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            // When both positions map to the same slot, each application doubles it. Example: 5
            // becomes 10 and then 20.
            state.Variables[action.Variables[_actionVariableIndex]] += state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " += v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that holds when the first state slot is strictly above the second.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableVariableSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly int _otherActionVariableIndex;
        public ActionVariableVariableSuperiority(int actionVariableIndex, int otherActionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
            _otherActionVariableIndex = otherActionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Always false when both positions map to the same slot, and false whenever either
            // slot is NaN.
            return state.Variables[action.Variables[_actionVariableIndex]] > state.Variables[action.Variables[_otherActionVariableIndex]];
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > v" + action.Variables[_otherActionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that sets a state slot to exactly 0, discarding its previous value. This includes
    /// clearing a NaN or an infinity.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroAssignment(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] = 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is exactly 0.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroEquality(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Negative zero compares equal to 0, so -0 gives true. A tiny nonzero value such as
            // 1E-45 gives false.
            return state.Variables[action.Variables[_actionVariableIndex]] == 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is anything but 0, NaN included.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroInequality(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // For -0 this is false, because -0 equals 0 under float comparison.
            return state.Variables[action.Variables[_actionVariableIndex]] != 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Negative zero gives false here because -0 is not below 0. NaN also gives false.
            return state.Variables[action.Variables[_actionVariableIndex]] < 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is 0 or greater.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroNonInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Negative zero gives true. NaN gives false, so a NaN slot fails both this and the
            // strictly-negative check.
            return state.Variables[action.Variables[_actionVariableIndex]] >= 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is 0 or less.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroNonSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Example: -2, 0 and -0 all give true, while 1E-45 and NaN give false.
            return state.Variables[action.Variables[_actionVariableIndex]] <= 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= 0";
        }
    }

    /// <summary>
    /// Condition that holds when a state slot is strictly positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableZeroSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionVariableZeroSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            // Even the smallest positive float, 1E-45, gives true. Negative zero and NaN give
            // false.
            return state.Variables[action.Variables[_actionVariableIndex]] > 0f;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > 0";
        }
    }
}
