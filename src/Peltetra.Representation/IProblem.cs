/*
 * Describes a planning problem: its objects, the fact and variable instances it uses, initial
 * facts and numeric initializations, goal facts and numeric goals, and an optional metric.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IProblem<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        int ObjectCount { get; }
        int FactCount { get; }
        int VariableCount { get; }
        int InitialFactCount { get; }
        int FunctionalInitializationCount { get; }
        int GoalFactCount { get; }
        int FunctionalGoalCount { get; }
        bool HasMetric { get; }

        IEnumerable<IObject<TType, TObj>> GetObjects();
        IEnumerable<IIdentifiedInstance<TPred, TObj, TFact>> GetFacts();
        IEnumerable<IIdentifiedInstance<TFunc, TObj, TVar>> GetVariables();
        /// <summary>
        /// Initial and goal facts are referenced by fact id; the numeric parts are operations over
        /// variable ids.
        /// </summary>
        IEnumerable<TFact> GetInitialFactIds();
        IEnumerable<IOperation<TVar>> GetFunctionalInitializations();
        IEnumerable<TFact> GetGoalFactIds();
        IEnumerable<IOperation<TVar>> GetFunctionalGoals();
        IMetric<TVar> GetMetric();
    }

}
