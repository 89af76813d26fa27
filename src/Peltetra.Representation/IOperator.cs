/*
 * Describes an action schema: parameters, the fact and variable instances it refers to,
 * precondition facts and numeric preconditions, deleted and added facts, and numeric effects.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar> : IIdentified<TOp>
    {
        int ParameterCount { get; }
        int FactCount { get; }
        int VariableCount { get; }
        int PreconditionCount { get; }
        int FunctionalPreconditionCount { get; }
        int DeletionCount { get; }
        int AdditionCount { get; }
        int FunctionalEffectCount { get; }

        IEnumerable<IObject<TType, TObj>> GetParameters();
        IEnumerable<IIdentifiedInstance<TPred, TObj, TFact>> GetFacts();
        IEnumerable<IIdentifiedInstance<TFunc, TObj, TVar>> GetVariables();
        /// <summary>
        /// Preconditions, deletions and additions are given as fact ids rather than instances;
        /// numeric conditions and effects are operations over variable ids.
        /// </summary>
        IEnumerable<TFact> GetPreconditionIds();
        IEnumerable<IOperation<TVar>> GetFunctionalPreconditions();
        IEnumerable<TFact> GetDeletionIds();
        IEnumerable<TFact> GetAdditionIds();
        IEnumerable<IOperation<TVar>> GetFunctionalEffects();
    }

}
