/*
 * Arithmetic and comparisons between one slot of the shared float array and a float fixed at
 * construction. Functions return the slot plus or minus the constant without touching the array.
 * Effects write that result back into the slot, and conditions compare the slot with the constant.
 * The slot is found as in the other building blocks: the stored index selects an entry of the
 * action's Variables, and that entry selects the array element. The text forms append the constant
 * through float-to-string conversion, which follows the current culture, so 2.5 can print as 2,5
 * on some systems.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
	/// <summary>
	/// A value function that returns the sum of a global variable's value and a constant value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantSum : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		/// <summary>
		/// Fixed for the object's lifetime. A negative value turns the sum into a subtraction: -2
		/// makes a slot value of 5 yield 3.
		/// </summary>
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantSum"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantSum(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Example: a slot value of 5 and a constant of 2.5 give 7.5. An infinite or NaN
			// constant passes straight through float arithmetic without an exception and makes the
			// result infinite or NaN.
			return _globalVariables[action.Variables[_globalVariableIndex]] + _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The constant's sign comes from the number's own text, so a negative constant prints
			// as gv5 + -2.
			return "gv" + action.Variables[_globalVariableIndex] + " + " + _constantValue;
		}

		#endregion
	}

	/// <summary>
	/// A value function that returns the subtraction of a global variable's value by a constant value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantSubtraction : IActionFunction
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantSubtraction"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantSubtraction(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Slot minus constant, in that order: a slot value of 5 and a constant of 2 give 3,
			// and a constant of -2 gives 7. The array keeps 5.
			return _globalVariables[action.Variables[_globalVariableIndex]] - _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current function.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// No parentheses are added around a negative constant, so the text reads gv5 - -2.
			return "gv" + action.Variables[_globalVariableIndex] + " - " + _constantValue;
		}

		#endregion
	}

	/// <summary>
	/// An effect that sums a global variable by a constant value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantSumAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantSumAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantSumAssignment(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Applying the effect n times adds the constant n times, rounding to float at each
			// step. A constant of 0.1 added ten times to 0 need not leave exactly 1.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] + _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// The += form marks a write into the slot, as opposed to the + form of the matching
			// value function.
			return "gv" + action.Variables[_globalVariableIndex] + " += " + _constantValue;
		}

		#endregion
	}

	/// <summary>
	/// An effect that subtracts a constant value to a global variable.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantSubtractionAssignment : IActionEffect
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantSubtractionAssignment"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantSubtractionAssignment(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Example: a slot value of 10 and a constant of 4 leave 6. The write lands in the
			// shared array, so later condition checks on that slot see 6.
			_globalVariables[action.Variables[_globalVariableIndex]] = _globalVariables[action.Variables[_globalVariableIndex]] - _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current effect.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " -= " + _constantValue;
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is superior to a constant value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantSuperiority(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Strict: a slot value equal to the constant fails. If either the slot or the constant
			// is NaN, the test is always false.
			return _globalVariables[action.Variables[_globalVariableIndex]] > _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			// Shows the constant in its current-culture text, so the same condition can print
			// differently on differently configured systems.
			return "gv" + action.Variables[_globalVariableIndex] + " > " + _constantValue;
		}

		#endregion
	}

	/// <summary>
	/// A condition on a global variable that determines whether its value is inferior or equal to a constant value.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGlobalVariableConstantNonSuperiority : IActionCondition
	{
		#region Fields

		readonly int _globalVariableIndex;
		readonly float _constantValue;
		readonly float[] _globalVariables;

		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionGlobalVariableConstantNonSuperiority"/> class.
		/// </summary>
		/// <param name="globalVariableIndex">Index of the global variable.</param>
		/// <param name="constantValue">The constant value.</param>
		/// <param name="globalVariables">The global variables.</param>
		public ActionGlobalVariableConstantNonSuperiority(int globalVariableIndex, float constantValue, float[] globalVariables)
		{
			_globalVariableIndex = globalVariableIndex;
			_constantValue = constantValue;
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
			// Inclusive bound: a slot value of 3 passes against a constant of 3. This is not the
			// negation of the superiority test when either side is NaN, because both tests return
			// false then.
			return _globalVariables[action.Variables[_globalVariableIndex]] <= _constantValue;
		}

		/// <summary>
		/// Makes a <see cref="String"/> representation of the current condition.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns>The <see cref="String"/> representation.</returns>
		public string ToString(Core.Action action)
		{
			return "gv" + action.Variables[_globalVariableIndex] + " <= " + _constantValue;
		}

		#endregion
	}
}
