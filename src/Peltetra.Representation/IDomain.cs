/*
 * Exposes a planning domain's types, predicate and function signatures, and operators, each with a
 * count, all sharing the same seven identifier type parameters.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IDomain<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        int TypeCount { get; }
        int PredicateCount { get; }
        int FunctionCount { get; }
        int OperatorCount { get; }

        IEnumerable<IType<TType>> GetTypes();
        IEnumerable<ISignature<TType, TPred, TObj>> GetPredicates();
        IEnumerable<ISignature<TType, TFunc, TObj>> GetFunctions();
        IEnumerable<IOperator<TType, TPred, TFunc, TOp, TObj, TFact, TVar>> GetOperators();
    }

}
