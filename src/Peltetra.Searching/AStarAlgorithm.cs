/*
 * Provides A* search as a public wrapper. The constructor builds an InternalClassicAStarAlgorithm,
 * which checks every argument and holds the search logic. Search forwards to that object and turns
 * OutOfMemoryException into ResultNotFoundException. Resources looks up the NoResultFound string
 * in the current UI culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class AStarAlgorithm<T> : ISearchAlgorithm<T> where T : IEquatable<T>
	{
		/// <summary>
		/// Classic A* engine that does the work; argument checks and per-search state live in it
		/// and its base classes.
		/// </summary>
		private readonly InternalClassicAStarAlgorithm<T> _internalAlgorithm;

		/// <summary>
		/// A null argument surfaces as the ArgumentNullException thrown by the inner constructors,
		/// including the heuristicCalculator check in InternalAStarAlgorithm.
		/// </summary>
		public AStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter, IEqualityComparer<T> equalityComparer)
		{
			try
			{
				_internalAlgorithm = new InternalClassicAStarAlgorithm<T>(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, equalityComparer);
			}
			catch (ArgumentNullException innerException)
			{
				throw innerException;
			}
		}

		/// <summary>
		/// Falls back to EqualityComparer&lt;T&gt;.Default for matching states in the open and
		/// closed sets.
		/// </summary>
		public AStarAlgorithm(IInitialStateProvider<T> initialStateProvider, IGoalStateVerifier<T> goalVerifier, IStateSuccessorsProvider<T> successorsGenerator, IStateCostProvider<T> costCalculator, IStateHeuristicCostProvider<T> heuristicCalculator, IStateParentSetter<T> parentSetter) : this(initialStateProvider, goalVerifier, successorsGenerator, costCalculator, heuristicCalculator, parentSetter, EqualityComparer<T>.Default)
		{
		}

        /// <summary>
        /// Returns the first goal state taken off the open list, or throws ResultNotFoundException
        /// when the list empties.
        /// </summary>
        public T Search()
		{
			try
			{
				return _internalAlgorithm.Search();
			}
			catch (ResultNotFoundException innerException)
			{
				throw innerException;
			}
			catch (OutOfMemoryException ex)
			{
				// Running out of memory during search is reported as ResultNotFoundException, with
				// the original exception passed to its constructor.
				throw new ResultNotFoundException(ex);
			}
		}
	}

	[Serializable]
	internal sealed class Resources
	{
		private readonly ResourceManager _resources;

		/// <summary>
		/// Read on every lookup, so a change to the UI culture affects the next string fetched.
		/// </summary>
		private static CultureInfo Culture
		{
			get
			{
				return CultureInfo.CurrentUICulture;
			}
		}

		internal string NoResultFound
		{
			get
			{
				return _resources.GetString("NoResultFound", Culture);
			}
		}

		internal Resources()
		{
			// The manager is keyed by the Resources type, so lookups use the resources tied to
			// that type.
			_resources = new ResourceManager(GetType());
		}
	}
}
