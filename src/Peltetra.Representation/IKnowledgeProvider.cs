/*
 * Separates obtaining knowledge from reading it: a provider yields an IKnowledge, which in turn
 * gives access to the domain and the problem.
 */
using System;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IKnowledgeProvider<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        IKnowledge<TType, TPred, TFunc, TOp, TObj, TFact, TVar> GetKnowledge();
    }

    [CLSCompliant(true)]
    public interface IKnowledge<TType, TPred, TFunc, TOp, TObj, TFact, TVar>
    {
        IDomain<TType, TPred, TFunc, TOp, TObj, TFact, TVar> GetDomain();
        IProblem<TType, TPred, TFunc, TOp, TObj, TFact, TVar> GetProblem();
    }

}
