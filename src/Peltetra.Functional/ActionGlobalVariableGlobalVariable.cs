/*
 * Binary operations between two slots of the shared float array, each resolved through its own
 * position in the action's Variables. Functions return the product, sum, difference or quotient.
 * Effects write that result back into the first slot, conditions compare the two, and one effect
 * copies the second slot into the first. Because both slots live in the same array, an effect
 * changes values that every condition and function over that array reads afterwards. Nothing
 * requires the two positions to differ; if they resolve to the same slot, each method uses that
 * one value on both sides. The first index is always the left operand, which matters for
 * subtraction, division and the ordered comparisons.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
	/// <summary>
	/// A value function that returns the product of a global variable value and another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableMultiplication : IActionFunction
	{
		#region Fields

		/// <summary>
		/// Position in the action's Variables of the left operand, and in the effects below also of
		/// the slot that is written.
		/// </summary>
		readonly int _globalVariableIndex;
		/// <summary>
		/// Position in the action's Variables of the right operand. Every class in this file only
		/// reads that slot, never writes it.
		/// </summary>
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableMultiplication"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableMultiplication(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			// Both positions are stored as given. Equal positions are accepted, and neither is
			// checked against an action or the array until a method runs.
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the global variable's value of the action's result.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public float GetResultIn(State state, Core.Action action)
		{
			// Example: slots holding 3 and -2 give -6. Float overflow gives infinity rather than
			// an exception: 1e30 times 1e30 exceeds the float range and yields positive infinity.
			return _globalVariables[action.Variables[_globalVariableIndex]] * _globalVariables[action.Variables[_otherGlobalVariableIndex]]; ;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Both operands print as resolved slots, for example gv2 * gv7, with no parentheses.
			// An enclosing text such as the result-assignment form supplies its own.
			return "gv" + action.Variables[_globalVariableIndex] + " * gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A value function that returns the sum of a global variable value and another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableSum : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableSum"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableSum(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the global variable's value of the action's result.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public float GetResultIn(State state, Core.Action action)
		{
			// Example: 1.5 and 2 give 3.5. If both positions resolve to the same slot holding 4,
			// the result is 8, while the array keeps 4.
			return _globalVariables[action.Variables[_globalVariableIndex]] + _globalVariables[action.Variables[_otherGlobalVariableIndex]]; ;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " + gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A value function that returns the subtraction of a global variable value and another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableSubtraction : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableSubtraction"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableSubtraction(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the global variable's value of the action's result.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public float GetResultIn(State state, Core.Action action)
		{
			// Left minus right: slots holding 5 and 8 give -3, and swapping the two indices flips
			// the sign. With one slot on both sides, the result is 0 for any finite value and NaN
			// for an infinite one.
			return _globalVariables[action.Variables[_globalVariableIndex]] - _globalVariables[action.Variables[_otherGlobalVariableIndex]]; ;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The operand order in the text matches the computation, so gv5 - gv8 describes slot 5
			// minus slot 8.
			return "gv" + action.Variables[_globalVariableIndex] + " - gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A value function that returns the division of a global variable value and another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableDivision : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableDivision"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableDivision(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the global variable's value of the action's result.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public float GetResultIn(State state, Core.Action action)
		{
			// Float division never throws. 6 over 4 gives 1.5, 1 over 0 gives positive infinity,
			// -1 over 0 gives negative infinity, and 0 over 0 gives NaN. The dividend is always
			// the first resolved slot.
			return _globalVariables[action.Variables[_globalVariableIndex]] / _globalVariables[action.Variables[_otherGlobalVariableIndex]]; ;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Prints dividend first, for example gv6 / gv4, matching the order used in
			// GetResultIn.
			return "gv" + action.Variables[_globalVariableIndex] + " / gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// An effect that multiplies a global variable by another global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableMultiplicationAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableMultiplicationAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableMultiplicationAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the effect of the action to the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public void ApplyTo(State state, Core.Action action)
		{
			// Both reads happen before the single write, so the right operand is taken at its old
			// value. With one slot on both sides the value is squared: 3 becomes 9, and -3 also
			// becomes 9.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] * _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The *= form marks that only the first slot changes. The second slot in the text is
			// read, not written.
			return "gv" + action.Variables[_globalVariableIndex] + " *= gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// An effect that sums a global variable by another global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableSumAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableSumAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableSumAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the effect of the action to the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public void ApplyTo(State state, Core.Action action)
		{
			// Example: 2 and 5 leave 7 in the first slot while the second keeps 5. With one slot
			// on both sides the value doubles, so 4 becomes 8.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] + _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Resolves both slots through the same action, so the text names exactly the two array
			// elements ApplyTo would touch.
			return "gv" + action.Variables[_globalVariableIndex] + " += gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// An effect that subtracts a global variable to another global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableSubtractionAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableSubtractionAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableSubtractionAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the effect of the action to the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public void ApplyTo(State state, Core.Action action)
		{
			// Example: 5 and 8 leave -3 in the first slot. With one slot on both sides, any finite
			// value becomes 0, so applying the effect clears that slot.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] - _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The text puts the written slot on the left of -=, for example gv5 -= gv8, in the
			// same order as the arithmetic.
			return "gv" + action.Variables[_globalVariableIndex] + " -= gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// An effect that divides a global variable by another global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableDivisionAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableDivisionAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableDivisionAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the effect of the action to the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public void ApplyTo(State state, Core.Action action)
		{
			// Example: 6 and 4 leave 1.5. A zero divisor writes infinity into the shared array, or
			// NaN for 0 over 0. After that, every comparison involving the slot is false except
			// !=, and the value stays until an effect overwrites it.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] / _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The /= form names the dividend slot first, which is also the slot that receives the
			// quotient.
			return "gv" + action.Variables[_globalVariableIndex] + " /= gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is equal to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableEquality : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableEquality"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableEquality(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// Exact float equality: values reached by different rounded paths, such as 0.1 added
			// ten times and 1, can compare unequal. A NaN slot equals nothing, not even itself
			// when both positions resolve to it.
			return _globalVariables[action.Variables[_globalVariableIndex]] == _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Uses == with both resolved slots, for example gv2 == gv7, so the text shows which
			// array elements are compared.
			return "gv" + action.Variables[_globalVariableIndex] + " == gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is different to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableInequality : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableInequality"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableInequality(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// True whenever the equality test is false, including when either slot holds NaN. With
			// both positions on one finite slot it is always false.
			return _globalVariables[action.Variables[_globalVariableIndex]] != _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " != gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is inferior to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableInferiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableInferiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableInferiority(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// Example: 2 against 3 passes and 3 against 3 fails. Exactly one of this test and the
			// non-inferiority test holds, unless a slot holds NaN, in which case neither does.
			return _globalVariables[action.Variables[_globalVariableIndex]] < _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Prints the left operand first, so gv2 < gv7 states the test exactly as IsTrueIn
			// evaluates it.
			return "gv" + action.Variables[_globalVariableIndex] + " < gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is superior or equal to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableNonInferiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableNonInferiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableNonInferiority(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// Inclusive: equal values pass, so with both positions on one finite slot it is always
			// true. It is false whenever either slot holds NaN.
			return _globalVariables[action.Variables[_globalVariableIndex]] >= _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " >= gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is superior to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableSuperiority(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// Strict: 3 against 3 fails and 4 against 3 passes. Swapping the two indices turns
			// this test into the inferiority test.
			return _globalVariables[action.Variables[_globalVariableIndex]] > _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " > gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is inferior or equal to another global variable value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableNonSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableNonSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableNonSuperiority(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Indicates whether the action is applicable
		/// in the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		/// <returns>
		/// True if the action is applicable in the specified state; otherwise, False.
		/// </returns>
		public bool IsTrueIn(State state, Core.Action action)
		{
			// Example: 3 against 3 passes and 4 against 3 fails. With NaN on either side it
			// returns false, and so does the strict superiority test.
			return _globalVariables[action.Variables[_globalVariableIndex]] <= _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " <= gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}

	/// <summary>
	/// An effect that assigns another global variable's value to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableGlobalVariableAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly int _otherGlobalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableGlobalVariableAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="otherGlobalVariableIndex">Index of the other global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableGlobalVariableAssignment(int globalVariableIndex, int otherGlobalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_otherGlobalVariableIndex = otherGlobalVariableIndex;
			_globalVariables = globalVariables;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the effect of the action to the specified state.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="action">The action.</param>
		public void ApplyTo(State state, Core.Action action)
		{
			// Copies the current value, not a link, so later changes to the second slot do not
			// carry over. When both positions resolve to the same slot the array is left as it
			// was.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_otherGlobalVariableIndex]];
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Uses = rather than a compound operator, marking a plain overwrite, for example gv2 =
			// gv7.
			return "gv" + action.Variables[_globalVariableIndex] + " = gv" + action.Variables[_otherGlobalVariableIndex];
		}

		#endregion
	}
}
