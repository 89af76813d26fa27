/*
 * Evaluates, computes and applies single-number conditions, calculations and effects on behalf of
 * an action. Every block stores a position, not a slot: at call time it looks that position up in
 * the action's Variables, and the entry found there is the slot it reads or writes. That slot
 * lives either in the state's Variables or in a float array passed to the constructor and kept by
 * reference, so every block given the same array sees the others' writes. The
 * constant-versus-result blocks wrap another calculation and evaluate it afresh on each call. Each
 * block's ToString(Action) renders the resolved slot numbers, such as "v7 >= 2" or "gv3 / 4".
 */
using System;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Functional {
    /// <summary>
    /// Effect that overwrites one state slot with a fixed number. With _actionVariableIndex 1 and
    /// action.Variables {4, 7}, the effect writes state.Variables[7] and renders as "v7 = ...". An
    /// object shared by several actions can therefore target a different slot for each of them.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantAssignment : IActionEffect {
        /// <summary>
        /// A position within the action's own variable list, not a slot of the state; it is only
        /// resolved when ApplyTo or ToString runs.
        /// </summary>
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        /// <summary>
        /// The index is stored without any check, and nothing here validates it until the first
        /// ApplyTo or ToString call.
        /// </summary>
        public ActionVariableConstantAssignment(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        /// <summary>
        /// Plain assignment discards the slot's previous value, so when one action has several
        /// effects on the same slot, the caller's order decides the outcome: "= 3" then "*= 2"
        /// leaves 6, while the reverse order leaves 3.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] = _constantValue;
        }
        /// <summary>
        /// This is an overload that takes the action, not an override of object.ToString, so the
        /// parameterless ToString still returns the type name. The float is formatted with the
        /// current culture, so 0.5 may appear as "0,5".
        /// </summary>
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " = " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that divides a state slot in place by a fixed number. Float division never throws:
    /// with a constant of 0, a positive slot becomes positive infinity and a zero slot becomes NaN,
    /// and those values then reach every later condition on that slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantDivisionAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantDivisionAssignment(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        /// <summary>
        /// The compound assignment reads the slot and writes it back in float arithmetic, so a slot
        /// holding 9 with constant 2 leaves 4.5, not 4.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] /= _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " /= " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that scales a state slot in place. A constant of 0 leaves 0 for any finite value, and
    /// a very large product rounds to infinity rather than throwing.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantMultiplicationAssignment : IActionEffect {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantMultiplicationAssignment(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        /// <summary>
        /// With constant -1 this flips the slot's sign, and applying it twice restores the value
        /// exactly.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            state.Variables[action.Variables[_actionVariableIndex]] *= _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " *= " + _constantValue;
        }
    }
    
    /// <summary>
    /// Effect that writes a fixed number into the shared global array instead of the state. The
    /// write is seen at once by every other holder of the same array, and discarding or replacing a
    /// State does not undo it.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantAssignment : IActionEffect {
        /// <summary>
        /// Despite the name, this is a position in action.Variables; the entry found there is the
        /// index into _globalVariables.
        /// </summary>
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        /// <summary>
        /// This array is never copied or replaced after construction. Its length bounds every
        /// resolved index, and an index outside it raises IndexOutOfRangeException.
        /// </summary>
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantAssignment(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// The state argument is unused, so two calls with different states both change the same
        /// array element.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            _globalVariables[action.Variables[_globalVariableIndex]] = _constantValue;
        }
        /// <summary>
        /// The "gv" prefix tells global slots apart from state slots, which render with "v".
        /// </summary>
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " = " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that divides one global slot in place. Because the array is shared, repeated calls
    /// compound whatever state is passed: with constant 2, a value of 8 becomes 4 and then 2.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantDivisionAssignment : IActionEffect {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantDivisionAssignment(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// No original value is kept, so there is nothing here to restore the slot from after a
        /// call.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            _globalVariables[action.Variables[_globalVariableIndex]] /= _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " /= " + _constantValue;
        }
    }

    /// <summary>
    /// Effect that multiplies one global slot in place, with the same sharing and compounding as
    /// the division effect. With constant 0, a finite slot becomes 0, but a slot holding infinity
    /// becomes NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantMultiplicationAssignment : IActionEffect {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantMultiplicationAssignment(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public void ApplyTo(State state, Action action) {
            _globalVariables[action.Variables[_globalVariableIndex]] *= _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " *= " + _constantValue;
        }
    }

    /// <summary>
    /// Calculation returning a state slot divided by a fixed number, leaving the state unchanged.
    /// Slot value 10 with constant 4 gives 2.5.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantDivision : IActionFunction {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionVariableConstantDivision(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] / _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " / " + _constantValue;
        }
    }

    /// <summary>
    /// Calculation with the constant as dividend: constant 6 and slot value 3 give 2. A slot
    /// holding 0 yields an infinity, or NaN when the constant is also 0, so conditions built on
    /// this result must allow for those values.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableDivision : IActionFunction {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableDivision(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue / state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            // The constant comes first so the text follows operand order, e.g. "6 / v7".
            return _constantValue + " / v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when a state slot exactly equals the constant. There is no tolerance,
    /// so a value produced by rounding arithmetic can miss the constant by a tiny amount and
    /// compare unequal. A NaN slot never equals anything, not even a NaN constant.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantEquality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantEquality(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] == _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " == " + _constantValue;
        }
    }

    /// <summary>
    /// The same test with the operands swapped. Float == is symmetric, so this always answers like
    /// the variable-first form and differs only in its text, e.g. "2 == v7".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableEquality : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableEquality(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue == state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " == v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the slot differs from the constant. It is the exact negation of
    /// the equality test, so a NaN slot makes it true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantInequality : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantInequality(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] != _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " != " + _constantValue;
        }
    }

    /// <summary>
    /// Operand-swapped form of the inequality test; it gives the same results and renders as "2 !=
    /// v7".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableInequality : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableInequality(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue != state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " != v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the slot is strictly below the constant: slot 3 with constant 5
    /// is true, and slot 5 with constant 5 is false. A NaN slot makes both this and the &gt;= test
    /// false, so the two are not always opposites.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantInferiority(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] < _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " < " + _constantValue;
        }
    }

    /// <summary>
    /// Here the constant is on the left, so the test is constant &lt; slot and the slot must be
    /// strictly above the constant: constant 5 with slot 7 is true. Despite the shared name, this
    /// is not the same test as the variable-first inferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableInferiority(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue < state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " < v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Calculation returning slot times constant without changing the state; slot value 2.5 with
    /// constant 4 gives 10.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantMultiplication : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantMultiplication(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] * _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " * " + _constantValue;
        }
    }

    /// <summary>
    /// The same product with the constant rendered first; float multiplication is commutative, so
    /// only the text differs.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableMultiplication : IActionFunction {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableMultiplication(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue * state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " * v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the slot is at least the constant: slot 5 with constant 5 is
    /// true, and 4.9 is false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantNonInferiority(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] >= _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " >= " + _constantValue;
        }
    }

    /// <summary>
    /// The constant is on the left, so this is true when constant &gt;= slot, i.e. when the slot is
    /// at most the constant; constant 5 with slot 3 is true. Given the same numbers, it agrees with
    /// the variable-first non-superiority, not the variable-first non-inferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableNonInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableNonInferiority(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue >= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " >= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the slot is at most the constant: slot 5 with constant 5 is
    /// true, 5.1 is false, and a NaN slot gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantNonSuperiority(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] <= _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " <= " + _constantValue;
        }
    }

    /// <summary>
    /// True when constant &lt;= slot, so the slot must be at least the constant; constant 2 with
    /// slot 2 is true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableNonSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableNonSuperiority(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue <= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " <= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Calculation returning slot minus constant without changing the state; slot value 10 with
    /// constant 3 gives 7.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantSubtraction(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] - _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " - " + _constantValue;
        }
    }

    /// <summary>
    /// Calculation returning constant minus slot; constant 3 with slot value 10 gives -7. The two
    /// subtraction classes are therefore not interchangeable.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableSubtraction : IActionFunction {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableSubtraction(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue - state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " - v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Calculation returning slot plus constant. A negative constant makes it a subtraction: slot
    /// value 10 with constant -3 gives 7.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantSum : IActionFunction {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantSum(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] + _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " + " + _constantValue;
        }
    }

    /// <summary>
    /// Operand-swapped sum; float addition is commutative, so only the text differs.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableSum : IActionFunction {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableSum(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue + state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " + v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the slot is strictly above the constant; equal values give
    /// false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionVariableConstantSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        private readonly float _constantValue;
        public ActionVariableConstantSuperiority(int actionVariableIndex, float constantValue) {
            _actionVariableIndex = actionVariableIndex;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return state.Variables[action.Variables[_actionVariableIndex]] > _constantValue;
        }
        public string ToString(Action action) {
            return "v" + action.Variables[_actionVariableIndex] + " > " + _constantValue;
        }
    }

    /// <summary>
    /// True when constant &gt; slot, so the slot must be strictly below the constant; constant 5
    /// with slot 3 is true. Given the same numbers, it agrees with the variable-first inferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantVariableSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _actionVariableIndex;
        public ActionConstantVariableSuperiority(float constantValue, int actionVariableIndex) {
            _constantValue = constantValue;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue > state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " > v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Calculation dividing a global slot by the constant. The slot is read from the shared array
    /// at call time, so two calls with the same state can differ if the array was written in
    /// between. Unlike the state-slot division, the constructor takes the index first.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantDivision : IActionFunction {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantDivision(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// The state argument is ignored; only the action, which resolves the position, and the
        /// shared array affect the result.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] / _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " / " + _constantValue;
        }
    }

    /// <summary>
    /// Constant divided by a global slot: constant 1 with slot 4 gives 0.25. A zero slot gives an
    /// infinity, or NaN when the constant is also 0.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableDivision : IActionFunction {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableDivision(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue / _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " / gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition comparing a global slot exactly with the constant. The array lives outside the
    /// state, so for a given state the outcome depends on which global effects ran before and in
    /// what order.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantEquality : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantEquality(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] == _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " == " + _constantValue;
        }
    }

    /// <summary>
    /// Operand-swapped form of the global equality test; it gives the same answers and renders as
    /// e.g. "2 == gv3".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableEquality : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableEquality(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue == _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " == gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Negation of the global equality test, so a NaN global slot makes it true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantInequality : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantInequality(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] != _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " != " + _constantValue;
        }
    }

    /// <summary>
    /// Operand-swapped form of the global inequality test; only the text differs.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableInequality : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableInequality(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue != _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " != gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// True when the global slot is strictly below the constant; false for a NaN slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantInferiority(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] < _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " < " + _constantValue;
        }
    }

    /// <summary>
    /// The constant is on the left, so this is true only when the global slot is strictly above the
    /// constant: constant 0 with slot 0.5 is true, and with slot 0 it is false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableInferiority(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue < _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " < gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Calculation returning the global slot times the constant without writing the array. The
    /// multiplication-assignment effect, by contrast, changes the slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantMultiplication : IActionFunction {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantMultiplication(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] * _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " * " + _constantValue;
        }
    }

    /// <summary>
    /// Operand-swapped product; only the rendered text differs.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableMultiplication : IActionFunction {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableMultiplication(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue * _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " * gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// True when the global slot is at least the constant; slot 2 with constant 2 is true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableConstantNonInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float _constantValue;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableConstantNonInferiority(int globalVariableIndex, float constantValue, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _constantValue = constantValue;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] >= _constantValue;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " >= " + _constantValue;
        }
    }

    /// <summary>
    /// True when constant &gt;= global slot, i.e. when the slot is at most the constant. It agrees
    /// with the variable-first non-superiority, not the variable-first non-inferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableNonInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableNonInferiority(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue >= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " >= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// True when constant &lt;= global slot, so the slot must be at least the constant.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableNonSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableNonSuperiority(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue <= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " <= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Constant minus global slot; constant 1 with slot 0.25 gives 0.75, so the operands are the
    /// reverse of the class above.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableSubtraction : IActionFunction {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableSubtraction(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue - _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " - gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Operand-swapped sum; the result is the same and the constant is rendered first.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableSum : IActionFunction {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableSum(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue + _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " + gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// True when constant &gt; global slot, so the slot must be strictly below the constant.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantGlobalVariableSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionConstantGlobalVariableSuperiority(float constantValue, int globalVariableIndex, float[] globalVariables) {
            _constantValue = constantValue;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue > _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return _constantValue + " > gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Calculation that divides the constant by another calculation's result, evaluated on every
    /// call with the same state and action. With constant 12 and an inner "v7 - 1" where slot 7
    /// holds 4, it returns 12 / 3 = 4. An inner result of 0 gives an infinity or NaN rather than an
    /// exception.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultDivision : IActionFunction {
        private readonly float _constantValue;
        /// <summary>
        /// The inner calculation is held by reference and must be non-null, since nothing checks it
        /// before GetResultIn or ToString calls through it. Nesting result blocks builds deeper
        /// expressions, and each level adds one call per evaluation.
        /// </summary>
        private readonly IActionFunction _function;
        public ActionConstantResultDivision(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue / _function.GetResultIn(state, action);
        }
        /// <summary>
        /// The inner text is wrapped in parentheses so nested expressions keep their grouping, e.g.
        /// "12 / (v7 - 1)".
        /// </summary>
        public string ToString(Action action) {
            return _constantValue + " / (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition comparing the constant exactly with a calculation's result; constant 0 with an
    /// inner "v7 - 2" is true only when slot 7 holds exactly 2.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultEquality : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultEquality(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue == _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " == (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Negation of the result equality test, so it is true when the inner calculation returns NaN,
    /// for instance from a 0 / 0 division.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultInequality : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultInequality(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue != _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " != (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// True when constant &lt; result, so the calculation must exceed the constant; constant 0 with
    /// an inner "v7 - 2" is true once slot 7 is above 2.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultInferiority(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue < _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " < (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Scales a calculation's result: wrapping "v7 + 1" with constant 2 gives twice the sum, and
    /// the text keeps the grouping as "2 * (v7 + 1)".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultMultiplication : IActionFunction {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultMultiplication(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue * _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " * (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// True when constant &gt;= result, i.e. when the calculation is at most the constant; a NaN
    /// result gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultNonInferiority : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultNonInferiority(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue >= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " >= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// True when constant &lt;= result, i.e. when the calculation is at least the constant; with
    /// constant 10 and an inner "2 * v7", slot 7 must hold 5 or more.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultNonSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultNonSuperiority(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue <= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " <= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Returns the constant minus a calculation's result. Constant 0 negates the inner value, and a
    /// nested subtraction stays grouped in the text, e.g. "0 - (v7 - 1)".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultSubtraction : IActionFunction {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultSubtraction(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue - _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " - (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Adds the constant to a calculation's result; constant 0.5 with an inner "v7 / 2" and slot 7
    /// at 3 gives 2.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultSum : IActionFunction {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultSum(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _constantValue + _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " + (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// True when constant &gt; result, i.e. when the calculation is strictly below the constant. As
    /// with every ordered comparison here, a NaN result makes it false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionConstantResultSuperiority : IActionCondition {
        private readonly float _constantValue;
        private readonly IActionFunction _function;
        public ActionConstantResultSuperiority(float constantValue, IActionFunction function) {
            _constantValue = constantValue;
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _constantValue > _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return _constantValue + " > (" + _function.ToString(action) + ")";
        }
    }
}
