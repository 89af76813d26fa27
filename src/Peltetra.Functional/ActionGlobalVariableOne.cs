/*
 * Conditions, value functions and effects that each work on one slot of a shared float array. They
 * compare the slot with one, return it plus or minus one, or write a new value into it. Every
 * class finds the slot in two steps: the stored index picks an entry of the action's Variables,
 * and that entry picks the array element. One object therefore serves every action whose Variables
 * holds its target slot at the same position. All classes keep the array reference they were
 * given, so an effect applied here changes what every condition and function over that array reads
 * next. ActionGlobalVariableResultAssignment joins the two kinds by storing whatever an
 * IActionFunction computes at the moment ApplyTo runs.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
	/// <summary>
	/// A condition on a global variable that determines whether its value is inferior to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneInferiority : IActionCondition
	{
		#region Fields

		/// <summary>
		/// Position within the action's Variables, not a position in the array. The entry found
		/// there is the slot actually read, so the same object reaches different slots for
		/// different actions.
		/// </summary>
		readonly int _globalVariableIndex;
		/// <summary>
		/// Kept as the reference passed in, not a copy. Any effect built over the same array writes
		/// values that this condition sees on its next test.
		/// </summary>
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneInferiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneInferiority(int globalVariableIndex, float[] globalVariables)
		{
			// Nothing is checked here. A resolved slot outside the array only throws
			// IndexOutOfRangeException once IsTrueIn evaluates it.
			_globalVariableIndex = globalVariableIndex;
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
			// Example: with index 2 and action.Variables[2] equal to 5, the test reads slot 5. A
			// value of 0.5 passes and exactly 1 fails. A NaN value also fails, because every
			// ordered comparison with NaN is false.
			return _globalVariables[action.Variables[_globalVariableIndex]] < 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Prints the resolved slot rather than the stored index, so one condition reads gv5 <
			// 1 for one action and gv7 < 1 for another. Only Variables is read here, never the
			// array values.
			return "gv" + action.Variables[_globalVariableIndex] + " < 1";
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is superior to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneSuperiority(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Strict test: exactly 1 fails and 1.0001 passes. A value of exactly one therefore
			// satisfies neither this test nor the < 1 test.
			return _globalVariables[action.Variables[_globalVariableIndex]] > 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " > 1";
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is inferior or equal to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneNonSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneNonSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneNonSuperiority(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// This is not the plain negation of the > 1 test. For a NaN slot, this test and the
			// superiority test both return false.
			return _globalVariables[action.Variables[_globalVariableIndex]] <= 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " <= 1";
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is superior or equal to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneNonInferiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneNonInferiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneNonInferiority(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Example: a slot value of 1 passes and 0.999 fails. NaN fails too, so a NaN slot
			// satisfies none of the four ordered tests against one.
			return _globalVariables[action.Variables[_globalVariableIndex]] >= 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " >= 1";
		}

		#endregion
	}

	/// <summary>
	/// A value function that subtracts one to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneSubtraction : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneSubtraction"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneSubtraction(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Returns the lowered value without storing it, which separates this function from the
			// subtraction-assignment effect. Example: a slot value of 3 gives 2, and the slot
			// still holds 3 afterwards.
			return _globalVariables[action.Variables[_globalVariableIndex]] - 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Written without an assignment operator because nothing is stored. The effect
			// counterpart prints -= for the same slot.
			return "gv" + action.Variables[_globalVariableIndex] + " - 1";
		}

		#endregion
	}

	/// <summary>
	/// An effect that subtracts one to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneSubtractionAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneSubtractionAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneSubtractionAssignment(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Reads and writes the same resolved slot in one statement, so applying the effect
			// twice lowers it by two. The write lands in the shared array, so conditions checked
			// afterwards see the lowered value.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] - 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The -= form marks a change to the slot. The function form prints gv5 - 1 for a value
			// that is only computed.
			return "gv" + action.Variables[_globalVariableIndex] + " -= 1";
		}

		#endregion
	}

	/// <summary>
	/// A value function that sums one to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneSum : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneSum"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneSum(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Example: a slot value of 2.5 gives 3.5, and the array keeps 2.5.
			return _globalVariables[action.Variables[_globalVariableIndex]] + 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " + 1";
		}

		#endregion
	}

	/// <summary>
	/// An effect that sums one to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneSumAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneSumAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneSumAssignment(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Example: a slot value of 4 becomes 5. Float rounding limits this: adding one to
			// 16777216 leaves the stored float unchanged, because 16777217 has no exact float
			// form.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] + 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " += 1";
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is equal to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneEquality : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneEquality"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneEquality(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Exact float comparison. A value that arrives near one through rounded arithmetic,
			// such as 0.99999994, fails. A NaN slot fails as well.
			return _globalVariables[action.Variables[_globalVariableIndex]] == 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " == 1";
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is different to one.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneInequality : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneInequality"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneInequality(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Always the exact opposite of the equality test, NaN included: a NaN slot makes this
			// return true.
			return _globalVariables[action.Variables[_globalVariableIndex]] != 1f;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " != 1";
		}

		#endregion
	}

	/// <summary>
	/// An effect that assigns one to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableOneAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableOneAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableOneAssignment(int globalVariableIndex, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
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
			// Writes the constant whatever the slot held before, so applying the effect again
			// leaves the array as it is.
			_globalVariables[action.Variables[_globalVariableIndex]] = 1;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " = 1";
		}

		#endregion
	}

	/// <summary>
	/// An effect that assigns the result of a value function to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableResultAssignment : IActionEffect
	{
		#region Fields

		/// <summary>
		/// Slot that receives the result, resolved through the action's Variables like every other
		/// index here.
		/// </summary>
		readonly int _globalVariableIndex;
		/// <summary>
		/// Evaluated on each ApplyTo call, not once at construction, so the stored value follows
		/// the array's contents at the moment the effect runs.
		/// </summary>
		readonly IActionFunction _function;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableResultAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="function">The value function.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableResultAssignment(int globalVariableIndex, IActionFunction function, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_function = function;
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
			// C# evaluates the target array and index before it calls GetResultIn, then stores the
			// result. A function over the same slot therefore sees the old value. Example: with an
			// ActionGlobalVariableOneSum over this slot holding 3, the slot becomes 4. If
			// GetResultIn throws, nothing is written.
			_globalVariables[action.Variables[_globalVariableIndex]] = _function.GetResultIn(state, action);
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Nests the function's own text in parentheses, giving for example gv5 = (gv5 + 1).
			// Both parts resolve their slots through the same action.
			return "gv" + action.Variables[_globalVariableIndex] + " = (" + _function.ToString(action) + ")";
		}

		#endregion
	}
}
