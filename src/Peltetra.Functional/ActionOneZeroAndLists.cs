/*
 * Conditions, value functions and effects over the numbers one and zero and over global slots
 * compared with state slots or zero, plus the lists that join several action conditions or effects.
 */
using System;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Functional {
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableDivision : IActionFunction {
        /// <summary>
        /// A position within action.Variables, not within the global array, so the same instance
        /// can read different global slots for different actions.
        /// </summary>
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Holds the array reference given to the constructor, so writes made to that array by any
        /// effect built with it show up here on the next evaluation.
        /// </summary>
        private readonly float[] _globalVariables;
        /// <summary>
        /// Neither the index nor the array is checked here; an out-of-range position or slot
        /// number, or a null array, throws only when GetResultIn or ToString runs.
        /// </summary>
        public ActionOneGlobalVariableDivision(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// With float arithmetic a slot holding 0 gives positive infinity and a slot holding
        /// negative zero gives negative infinity, not an exception; for example, if the resolved
        /// action entry is 3 and global slot 3 holds 4, the result is 0.25.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return 1f / _globalVariables[action.Variables[_globalVariableIndex]];
        }
        /// <summary>
        /// Prints the resolved slot number rather than the slot's value, so action entry 3 yields
        /// "1 / gv3"; the global array is not read at all.
        /// </summary>
        public string ToString(Action action) {
            return "1 / gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly above one, reached through
    /// the same two lookups as the division above.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionOneGlobalVariableInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// A slot holding exactly 1 gives false, and so does NaN, because every ordered float
        /// comparison with NaN fails.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f < _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 < gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is at most one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableNonInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionOneGlobalVariableNonInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// This is the negation of ActionOneGlobalVariableInferiority only for ordinary numbers;
        /// for a NaN slot both of them return false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f >= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 >= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is one or more.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableNonSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionOneGlobalVariableNonSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Exactly 1 gives true here, which is where this test differs from the strict one in
        /// ActionOneGlobalVariableInferiority.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f <= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 <= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Value function giving one minus the resolved global slot; a slot of 0.25 yields 0.75 and any
    /// slot above one yields a negative result.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableSubtraction : IActionFunction {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionOneGlobalVariableSubtraction(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// The global array is read at call time, so the result follows whatever effects have
        /// written to that slot before this call.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return 1f - _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 - gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly below one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneGlobalVariableSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionOneGlobalVariableSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// A slot of 0.5 gives true, exactly 1 gives false, and NaN gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f > _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 > gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Wraps another value function and returns the reciprocal of its result, so a reciprocal can
    /// be taken of any expression, not just of a single slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultDivision : IActionFunction {
        /// <summary>
        /// The inner function is evaluated anew on every call; its result is never stored.
        /// </summary>
        private readonly IActionFunction _function;
        public ActionOneResultDivision(IActionFunction function) {
            _function = function;
        }
        /// <summary>
        /// Passes the same state and action down unchanged; an inner result of 4 gives 0.25, and an
        /// inner result of 0 gives positive infinity.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return 1f / _function.GetResultIn(state, action);
        }
        /// <summary>
        /// Wraps the inner text in parentheses so nested expressions print without ambiguity, for
        /// example "1 / (gv2 - v5)".
        /// </summary>
        public string ToString(Action action) {
            return "1 / (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped function's result is strictly above one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionOneResultInferiority(IActionFunction function) {
            _function = function;
        }
        /// <summary>
        /// The inner function is evaluated once per test; a result of exactly 1 gives false.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f < _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "1 < (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is at most one; a NaN result from the inner
    /// function makes it false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionOneResultNonInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return 1f >= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "1 >= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is one or more.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionOneResultNonSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // An infinite inner result, such as the reciprocal of zero, counts as at least one and
            // gives true.
            return 1f <= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "1 <= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Value function giving one minus the wrapped result; an inner value of 3 yields -2.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        public ActionOneResultSubtraction(IActionFunction function) {
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return 1f - _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "1 - (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is strictly below one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneResultSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionOneResultSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return 1f > _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "1 > (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Reciprocal of a state slot: the action entry at the constructor index names which element of
    /// state.Variables to read, and no global array is involved.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableDivision : IActionFunction {
        /// <summary>
        /// A position in action.Variables; the entry stored there is the index into
        /// state.Variables.
        /// </summary>
        private readonly int _actionVariableIndex;
        public ActionOneVariableDivision(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// A state slot of 2 gives 0.5, and a state slot of 0 gives positive infinity.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return 1f / state.Variables[action.Variables[_actionVariableIndex]];
        }
        /// <summary>
        /// Prints "v" with the resolved state slot number, which keeps state slots apart from the
        /// "gv" global slots in printed expressions.
        /// </summary>
        public string ToString(Action action) {
            return "1 / v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is strictly above one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionOneVariableInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        /// <summary>
        /// The state passed in is read, not a stored array, so one instance can judge every state
        /// it is given.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 1f < state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 < v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is at most one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionOneVariableNonInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 1f >= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 >= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is one or more.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionOneVariableNonSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 1f <= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 <= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Value function giving one minus the resolved state slot; a slot of 1.5 yields -0.5.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableSubtraction : IActionFunction {
        private readonly int _actionVariableIndex;
        public ActionOneVariableSubtraction(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return 1f - state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 - v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is strictly below one.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionOneVariableSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionOneVariableSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 1f > state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "1 > v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroGlobalVariableInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionZeroGlobalVariableInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            // Negative zero compares equal to zero, so a slot holding -0 gives false just as 0
            // does.
            return 0f < _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 < gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is zero or negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroGlobalVariableNonInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionZeroGlobalVariableNonInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// A NaN slot gives false here and also in ActionZeroGlobalVariableInferiority, so the two
        /// are not complements for NaN.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return 0f >= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 >= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is zero or positive, negative zero
    /// included.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroGlobalVariableNonSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionZeroGlobalVariableNonSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f <= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 <= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroGlobalVariableSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionZeroGlobalVariableSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f > _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 > gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped function's result is strictly positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroResultInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionZeroResultInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // An infinite result, such as the reciprocal of a zero slot, counts as positive and
            // gives true.
            return 0f < _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "0 < (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is zero or negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroResultNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionZeroResultNonInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f >= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "0 >= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is zero or positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroResultNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionZeroResultNonSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f <= _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "0 <= (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the wrapped result is strictly negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroResultSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionZeroResultSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // Negative infinity, which is what the reciprocal of negative zero gives, makes this
            // true.
            return 0f > _function.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "0 > (" + _function.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is strictly positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroVariableInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionZeroVariableInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f < state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 < v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is zero or negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroVariableNonInferiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionZeroVariableNonInferiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f >= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 >= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is zero or positive.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroVariableNonSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionZeroVariableNonSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f <= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 <= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the resolved state slot is strictly negative.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionZeroVariableSuperiority : IActionCondition {
        private readonly int _actionVariableIndex;
        public ActionZeroVariableSuperiority(int actionVariableIndex) {
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return 0f > state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "0 > v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that multiplies a global slot by a state slot, with both slot numbers taken from the
    /// action's own variable list through the two constructor positions.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableMultiplicationAssignment : IActionEffect {
        /// <summary>
        /// Both positions point into action.Variables; the entry at the first one names a global
        /// slot, and the entry at the second one names a state slot.
        /// </summary>
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableMultiplicationAssignment(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Only the global array is written; the state is only read. A global value of 3 times a
        /// state value of 2 leaves 6, and a state value of 0 sets the global slot to 0.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            _globalVariables[action.Variables[_globalVariableIndex]] *= state.Variables[action.Variables[_actionVariableIndex]];
        }
        /// <summary>
        /// Prints the two resolved slot numbers, for example "gv1 *= v4".
        /// </summary>
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " *= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that compares a global slot with a state slot and is true when the global value is
    /// at least the state value.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableNonInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableNonInferiority(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        /// <summary>
        /// Both values are read in the same call, so the comparison uses the current contents of
        /// the global array and of the given state.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] >= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " >= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the global slot is at most the state slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableNonSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableNonSuperiority(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] <= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " <= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Value function giving the global slot minus the state slot, with no side effect; a global
    /// value of 5 and a state value of 2 yield 3, and swapping the two values yields -3.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableSubtraction : IActionFunction {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableSubtraction(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            // The order of the operands matters here: the global value is always the one
            // subtracted from.
            return _globalVariables[action.Variables[_globalVariableIndex]] - state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " - v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that subtracts the state slot from the global slot in place.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableSubtractionAssignment : IActionEffect {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableSubtractionAssignment(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public void ApplyTo(State state, Action action) {
            // Each application subtracts again: a global value of 10 with a state value of 3
            // becomes 7, then 4, then 1.
            _globalVariables[action.Variables[_globalVariableIndex]] -= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " -= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Value function giving the sum of a global slot and a state slot, with no side effect.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableSum : IActionFunction {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableSum(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            // Even when both positions resolve to the same number, the global array and the state
            // are separate arrays, so "gv2 + v2" adds two different values.
            return _globalVariables[action.Variables[_globalVariableIndex]] + state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " + v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that adds the state slot to the global slot in place; the write goes into the array
    /// that every object built with that array shares.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableSumAssignment : IActionEffect {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableSumAssignment(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public void ApplyTo(State state, Action action) {
            // A global value of 1 with a state value of 2.5 becomes 3.5, and later readers of that
            // global slot see the new value.
            _globalVariables[action.Variables[_globalVariableIndex]] += state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " += v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Condition that is true when the global slot is strictly greater than the state slot.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly int _actionVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableVariableSuperiority(int globalVariableIndex, int actionVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] > state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " > v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Effect that sets the resolved global slot to zero and does not read the state.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroAssignment : IActionEffect {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroAssignment(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public void ApplyTo(State state, Action action) {
            // Only the single slot named through action.Variables is cleared; every other global
            // slot keeps its value.
            _globalVariables[action.Variables[_globalVariableIndex]] = 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " = 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot equals zero exactly.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroEquality : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroEquality(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            // This is exact float equality: negative zero counts as zero, but a small remainder
            // such as 1e-7 left after repeated subtraction does not, and NaN gives false.
            return _globalVariables[action.Variables[_globalVariableIndex]] == 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " == 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is anything but zero.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroInequality : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroInequality(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            // NaN counts as nonzero and gives true, while negative zero gives false.
            return _globalVariables[action.Variables[_globalVariableIndex]] != 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " != 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly negative; it tests the same
    /// thing as ActionZeroGlobalVariableSuperiority, but prints as "gvN &lt; 0".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] < 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " < 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is zero or positive, the same test as
    /// ActionZeroGlobalVariableNonSuperiority with the operands printed the other way round.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroNonInferiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroNonInferiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] >= 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " >= 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is zero or negative, the same test as
    /// ActionZeroGlobalVariableNonInferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroNonSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroNonSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] <= 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " <= 0";
        }
    }

    /// <summary>
    /// Condition that is true when the resolved global slot is strictly positive, the same test as
    /// ActionZeroGlobalVariableInferiority.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionGlobalVariableZeroSuperiority : IActionCondition {
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionGlobalVariableZeroSuperiority(int globalVariableIndex, float[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _globalVariables[action.Variables[_globalVariableIndex]] > 0f;
        }
        public string ToString(Action action) {
            return "gv" + action.Variables[_globalVariableIndex] + " > 0";
        }
    }

    /// <summary>
    /// True when every condition holds for the action; an empty list holds.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionMultipleConditionConjunction : IActionCondition {
        /// <summary>
        /// The array is stored as given, so its order decides the order of evaluation, and later
        /// changes to its elements are seen here.
        /// </summary>
        private readonly IActionCondition[] _conditions;
        public ActionMultipleConditionConjunction(IActionCondition[] conditions) {
            _conditions = conditions;
        }
        /// <summary>
        /// Stops at the first false condition, so the conditions after it are not evaluated; with
        /// no elements the loop is skipped and true is returned.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            foreach (IActionCondition condition in _conditions) {
                if (!condition.IsTrueIn(state, action)) {
                    return false;
                }
            }
            return true;
        }
        public string ToString(Action action) {
            // Each part is put in parentheses and the parts are joined by " and ", for example
            // "(gv1 > 0) and (1 < v2)"; an empty list prints an empty string.
            return string.Join(" and ", Array.ConvertAll(_conditions, condition => "(" + condition.ToString(action) + ")"));
        }
    }

    /// <summary>
    /// True when at least one condition holds for the action; an empty list does not hold.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionMultipleConditionDisjunction : IActionCondition {
        /// <summary>
        /// Stored as given, like the conjunction's array; element order is the order of evaluation.
        /// </summary>
        private readonly IActionCondition[] _conditions;
        public ActionMultipleConditionDisjunction(IActionCondition[] conditions) {
            _conditions = conditions;
        }
        /// <summary>
        /// Stops at the first true condition; with no elements the loop is skipped and false is
        /// returned.
        /// </summary>
        public bool IsTrueIn(State state, Action action) {
            foreach (IActionCondition condition in _conditions) {
                if (condition.IsTrueIn(state, action)) {
                    return true;
                }
            }
            return false;
        }
        public string ToString(Action action) {
            // Parts are put in parentheses and joined by " or "; an empty list prints an empty
            // string.
            return string.Join(" or ", Array.ConvertAll(_conditions, condition => "(" + condition.ToString(action) + ")"));
        }
    }

    /// <summary>
    /// Applies every effect of the list in order on behalf of the action.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionMultipleEffectList : IActionEffect {
        /// <summary>
        /// The array order is the order in which the effects are applied.
        /// </summary>
        private readonly IActionEffect[] _effects;
        public ActionMultipleEffectList(IActionEffect[] effects) {
            _effects = effects;
        }
        /// <summary>
        /// Effects run one after another on the same state and action, so each one sees the writes
        /// made before it: with gv0 at 1 and v1 at 2, "gv0 += v1" then "gv0 *= v1" leaves 6, while
        /// the reverse order leaves 4. An exception in one effect stops the rest and keeps the
        /// earlier writes.
        /// </summary>
        public void ApplyTo(State state, Action action) {
            foreach (IActionEffect effect in _effects) {
                effect.ApplyTo(state, action);
            }
        }
        public string ToString(Action action) {
            // Unlike the condition lists, no parentheses are added; the parts are joined by "; ",
            // for example "gv0 += v1; gv0 = 0".
            return string.Join("; ", Array.ConvertAll(_effects, effect => effect.ToString(action)));
        }
    }
}
