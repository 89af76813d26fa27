/*
 * Conditions and value functions whose left operand is the result of a nested action function,
 * evaluated afresh on each call.
 */
using System;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Functional {
    /// <summary>
    /// Builds expression-tree nodes that take the result of a nested IActionFunction as the left
    /// operand and combine it with a right operand. That right operand is a float constant, a slot
    /// of a shared global float array, another nested function, a state variable, or the literal 1
    /// or 0. Arithmetic nodes implement IActionFunction and return a float, so they can nest inside
    /// one another; comparison nodes implement IActionCondition and return a bool. Each node
    /// re-evaluates its operands on every call with the same State and Action, caching nothing.
    /// ToString(action) recurses into nested functions and wraps them in parentheses, giving an
    /// infix text of the whole tree.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantDivision : IActionFunction {
        /// <summary>
        /// Left operand whose result is divided by the constant. Float division raises no exception
        /// on a zero constant: a nested result of 6 over 0 yields positive infinity, and 0 over 0
        /// yields NaN, which then flows into any node built on top of this one.
        /// </summary>
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantDivision(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        /// <summary>
        /// The nested function is evaluated first, then divided; for example a nested result of 7
        /// with a constant of 2 returns 3.5.
        /// </summary>
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) / _constantValue;
        }
        /// <summary>
        /// The constant is appended through float-to-string conversion, which follows the current
        /// culture, so a value such as 2.5 can print with a different decimal separator; the nested
        /// text is wrapped in parentheses, e.g. "(f) / 2.5".
        /// </summary>
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") / " + _constantValue;
        }
    }

    /// <summary>
    /// Exact float equality between the nested result and the constant, with no tolerance: results
    /// that differ only by rounding compare false, and a NaN result is false even against a NaN
    /// constant.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantEquality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantEquality(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            // The nested function runs on every call, so the same node can flip between true and
            // false as the state changes.
            return _function.GetResultIn(state, action) == _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == " + _constantValue;
        }
    }

    /// <summary>
    /// Negation of the constant equality check: true whenever the exact float values differ, and
    /// also true when the nested result is NaN, since NaN != x holds for every x.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantInequality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantInequality(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != " + _constantValue;
        }
    }

    /// <summary>
    /// Strict less-than against the constant; equal values give false, e.g. result 3 with constant
    /// 3, and so does a NaN on either side.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantInferiority(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < " + _constantValue;
        }
    }

    /// <summary>
    /// Scales the nested result by the constant. A zero constant gives 0 for finite results but NaN
    /// for an infinite one, and large products overflow to infinity instead of throwing.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantMultiplication : IActionFunction {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantMultiplication(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) * _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") * " + _constantValue;
        }
    }

    /// <summary>
    /// Greater-or-equal against the constant. It is not the negation of the strict less-than node:
    /// when the nested result is NaN both return false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantNonInferiority(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= " + _constantValue;
        }
    }

    /// <summary>
    /// Less-or-equal against the constant: result 4 with constant 4 gives true, result 4.5 gives
    /// false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantNonSuperiority(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= " + _constantValue;
        }
    }

    /// <summary>
    /// Subtracts the constant from the nested result in that fixed order: result 10 with constant 3
    /// gives 7, not -7.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantSubtraction(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) - _constantValue;
        }
        public string ToString(Action action) {
            // A negative constant prints with its own sign after the operator, so a constant of -3
            // gives "(f) - -3".
            return "(" + _function.ToString(action) + ") - " + _constantValue;
        }
    }

    /// <summary>
    /// Adds the constant; a nested result of 1.5 with constant -0.5 returns 1 and prints "(f) +
    /// -0.5".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantSum : IActionFunction {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantSum(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) + _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") + " + _constantValue;
        }
    }

    /// <summary>
    /// Strict greater-than against the constant; equal values and NaN both give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultConstantSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly float _constantValue;
        public ActionResultConstantSuperiority(IActionFunction function, float constantValue) {
            _function = function;
            _constantValue = constantValue;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > _constantValue;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > " + _constantValue;
        }
    }

    /// <summary>
    /// Divides the nested result by a global value found in two steps: the stored index selects an
    /// entry of the action's variable list, and that entry selects a slot of the shared float
    /// array.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableDivision : IActionFunction {
        private readonly IActionFunction _function;
        /// <summary>
        /// Position within action.Variables, not a slot of the global array; the same node
        /// therefore reads different globals for actions whose variable lists differ.
        /// </summary>
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Only the array reference is kept, not a copy, so values its owner writes into the array
        /// after construction are seen on the next evaluation.
        /// </summary>
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableDivision(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            // Example: action.Variables = {4, 7}, index 1, global slot 7 holds 2 and the nested
            // result is 9, so 9 / 2 = 4.5. A slot past the array's end throws
            // IndexOutOfRangeException, and a zero global gives infinity or NaN.
            return _function.GetResultIn(state, action) / _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            // Prints the resolved slot, not its value nor the stored index: in the example above
            // the text reads "(f) / gv7", so the label depends on the action passed in.
            return "(" + _function.ToString(action) + ") / gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Exact float equality with the resolved global value. The lookup happens on each call, so
    /// writing the array between calls can change the outcome for the same state and action.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableEquality : IActionCondition {
        private readonly IActionFunction _function;
        /// <summary>
        /// Index into action.Variables; the value found there is the global array slot compared
        /// against.
        /// </summary>
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableEquality(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) == _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Negation of the global equality check; true when the values differ exactly or when either
    /// side is NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableInequality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableInequality(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Strict less-than against a resolved global. With action.Variables = {0, 3}, index 0 and
    /// global slot 0 holding 5, a nested result of 4.9 gives true and 5 gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableInferiority(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Multiplies the nested result by a resolved global; with a zero global the product is 0 for
    /// finite results and NaN for infinite ones.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableMultiplication : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableMultiplication(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            // Operands are read left to right: the nested function runs before the two-step index
            // lookup, so an exception from the nested function takes precedence over a bad index.
            return _function.GetResultIn(state, action) * _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") * gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Greater-or-equal against a resolved global; a NaN on either side gives false, so this is not
    /// the negation of the strict less-than node.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableNonInferiority(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Less-or-equal against a resolved global; equal values give true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableNonSuperiority(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Subtracts the resolved global from the nested result, in that order: result 2 with global 5
    /// gives -3.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableSubtraction(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) - _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            // The label names the global slot with a "gv" prefix, e.g. "(f) - gv3", which keeps it
            // distinct from the "v" labels used for state variables.
            return "(" + _function.ToString(action) + ") - gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Adds a resolved global to the nested result. Because the array is shared by reference, two
    /// nodes holding the same array see each other's updates immediately.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableSum : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableSum(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) + _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") + gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Strict greater-than against a resolved global; equal values and NaN give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultGlobalVariableSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _globalVariableIndex;
        private readonly float[] _globalVariables;
        public ActionResultGlobalVariableSuperiority(IActionFunction function, int globalVariableIndex, float[] globalVariables) {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > _globalVariables[action.Variables[_globalVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > gv" + action.Variables[_globalVariableIndex];
        }
    }

    /// <summary>
    /// Compares the nested result with the literal 1f; the node holds no constant field, so its
    /// printed text is fixed as "== 1".
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneEquality : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneEquality(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            // Exact comparison: a result of 0.9999999 computed through rounding gives false.
            return _function.GetResultIn(state, action) == 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == 1";
        }
    }

    /// <summary>
    /// True for any exact value other than 1, including NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneInequality : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneInequality(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != 1";
        }
    }

    /// <summary>
    /// Strict less-than against 1: 0.999 gives true, 1 gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < 1";
        }
    }

    /// <summary>
    /// Greater-or-equal against 1; a NaN result gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneNonInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= 1";
        }
    }

    /// <summary>
    /// Less-or-equal against 1; 1 gives true, 1.0001 gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneNonSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= 1";
        }
    }

    /// <summary>
    /// Decrements the nested result by one. Above 2^24 the float step exceeds 1: 16777216 - 1 gives
    /// 16777215, but 33554432 - 1 rounds back to 33554432.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        public ActionResultOneSubtraction(IActionFunction function) {
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) - 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") - 1";
        }
    }

    /// <summary>
    /// Increments the nested result by one; at 16777216 the sum 16777217 is not representable as a
    /// float and rounds back to 16777216.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneSum : IActionFunction {
        private readonly IActionFunction _function;
        public ActionResultOneSum(IActionFunction function) {
            _function = function;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) + 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") + 1";
        }
    }

    /// <summary>
    /// Strict greater-than against 1; 1 gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultOneSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultOneSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > 1f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > 1";
        }
    }

    /// <summary>
    /// Both operands are nested functions evaluated with the same State and Action on each call,
    /// left before right; e.g. left 8 and right -2 give -4. A zero right result gives infinity or
    /// NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultDivision : IActionFunction {
        private readonly IActionFunction _function;
        /// <summary>
        /// Right operand; nothing stops it from referencing the same object as the left one, in
        /// which case that function is evaluated twice per call.
        /// </summary>
        private readonly IActionFunction _otherFunction;
        public ActionResultResultDivision(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) / _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            // Both sides are parenthesized, so nested divisions print unambiguously, e.g. "(a) /
            // ((b) / (c))".
            return "(" + _function.ToString(action) + ") / (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Exact equality of two nested results; two functions that compute the same quantity along
    /// different rounding paths can compare false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultEquality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultEquality(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            // Left is evaluated before right, which matters only if the nested functions have side
            // effects or throw.
            return _function.GetResultIn(state, action) == _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// True when the two nested results differ exactly, or when either one is NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultInequality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultInequality(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Strict less-than between two nested results; left 2 and right 3 give true, equal results
    /// give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultInferiority(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Product of two nested results; overflow yields infinity, and zero times infinity yields NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultMultiplication : IActionFunction {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultMultiplication(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) * _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") * (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Greater-or-equal between two nested results; false if either is NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultNonInferiority(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Less-or-equal between two nested results; equal results give true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultNonSuperiority(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Left result minus right result: left 5 and right 8 give -3; swapping the functions changes
    /// the sign.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultSubtraction(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) - _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") - (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Sum of two nested results, each computed fresh per call.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultSum : IActionFunction {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultSum(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) + _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            // The printed text parenthesizes both sides, e.g. "(a) + (b)", whatever each side
            // contains.
            return "(" + _function.ToString(action) + ") + (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Strict greater-than between two nested results; equal results and NaN give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultResultSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly IActionFunction _otherFunction;
        public ActionResultResultSuperiority(IActionFunction function, IActionFunction otherFunction) {
            _function = function;
            _otherFunction = otherFunction;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > _otherFunction.GetResultIn(state, action);
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > (" + _otherFunction.ToString(action) + ")";
        }
    }

    /// <summary>
    /// Divides the nested result by a state variable reached through the action:
    /// action.Variables[_actionVariableIndex] names the slot of state.Variables to read.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableDivision : IActionFunction {
        private readonly IActionFunction _function;
        /// <summary>
        /// Position within the action's variable list, not within the state's variable list.
        /// </summary>
        private readonly int _actionVariableIndex;
        public ActionResultVariableDivision(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // Example: action.Variables = {2, 5}, index 0, state.Variables[2] = 4 and a nested
            // result of 10 give 2.5; a zero state value gives infinity or NaN.
            return _function.GetResultIn(state, action) / state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            // Prints the resolved state slot, "v2" in the example, not the value held there, so
            // the text stays the same across states but changes with the action.
            return "(" + _function.ToString(action) + ") / v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Exact equality with a state variable read on each call, so the same node and action can be
    /// true in one state and false in the next.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableEquality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableEquality(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) == state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// True when the nested result and the state variable differ exactly, or when either is NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableInequality : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableInequality(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Strict less-than against the state variable; with action.Variables = {1}, index 0 and
    /// state.Variables[1] = 3, a nested result of 2 gives true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableInferiority(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Multiplies the nested result by the referenced state variable.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableMultiplication : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableMultiplication(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            // The state slot comes from the action, so one node serves every action that lists a
            // different slot at the same position.
            return _function.GetResultIn(state, action) * state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") * v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Greater-or-equal against the state variable; false if either side is NaN.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableNonInferiority(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Less-or-equal against the state variable; equal values give true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableNonSuperiority(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Nested result minus the state variable, in that order: result 1 with state value 4 gives -3.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableSubtraction : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableSubtraction(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) - state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") - v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Adds the referenced state variable to the nested result.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableSum : IActionFunction {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableSum(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public float GetResultIn(State state, Action action) {
            return _function.GetResultIn(state, action) + state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            // Labelled with a "v" prefix plus the state slot, e.g. "(f) + v5".
            return "(" + _function.ToString(action) + ") + v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Strict greater-than against the state variable; equal values give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultVariableSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        private readonly int _actionVariableIndex;
        public ActionResultVariableSuperiority(IActionFunction function, int actionVariableIndex) {
            _function = function;
            _actionVariableIndex = actionVariableIndex;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > state.Variables[action.Variables[_actionVariableIndex]];
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > v" + action.Variables[_actionVariableIndex];
        }
    }

    /// <summary>
    /// Exact comparison with 0f; under IEEE rules -0 equals 0, so a result of -0 also gives true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroEquality : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroEquality(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) == 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") == 0";
        }
    }

    /// <summary>
    /// True for every nonzero value and for NaN; -0 counts as zero and gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroInequality : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroInequality(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) != 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") != 0";
        }
    }

    /// <summary>
    /// Strict less-than against 0; -0 gives false, and the smallest negative float gives true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) < 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") < 0";
        }
    }

    /// <summary>
    /// Greater-or-equal against 0; -0 gives true and NaN gives false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroNonInferiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroNonInferiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) >= 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") >= 0";
        }
    }

    /// <summary>
    /// Less-or-equal against 0; both 0 and -0 give true.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroNonSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroNonSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) <= 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") <= 0";
        }
    }

    /// <summary>
    /// Strict greater-than against 0; even the smallest positive float, about 1.4e-45, gives true,
    /// while 0 and NaN give false.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class ActionResultZeroSuperiority : IActionCondition {
        private readonly IActionFunction _function;
        public ActionResultZeroSuperiority(IActionFunction function) {
            _function = function;
        }
        public bool IsTrueIn(State state, Action action) {
            return _function.GetResultIn(state, action) > 0f;
        }
        public string ToString(Action action) {
            return "(" + _function.ToString(action) + ") > 0";
        }
    }
}
