/*
 * Represents a ground predicate instance and records the roles the translated input gives it:
 * precondition, addition, deletion or initial fact. AddAction is the entry point. It first marks
 * the fact, its predicate info and every argument as used. It then checks the requested role
 * against the roles already held. Conflicts are reported as semantic errors in the given
 * collection, while the counts and lists on the shared PredicateInfo are updated only for roles
 * that are actually taken.
 */
using System;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class Fact<T> : Instance<T>
    {
        internal Fact(
            PredicateInfo<T> predicateInfo,
            params Argument<T>[] arguments)
            : base(predicateInfo.Signature, arguments, predicateInfo)
        {
            PredicateInfo = predicateInfo;
        }

        internal readonly PredicateInfo<T> PredicateInfo;

        private bool _isPrecondition;
        private bool _isAddition;
        private bool _isDeletion;
        private bool _isInitial;

        /// <summary>
        /// Delegates to the predicate info instead of reading _isInitial.
        /// </summary>
        internal bool IsInitial
        {
            get
            {
                return PredicateInfo.IsInitial(this);
            }
        }

        internal void AddAction<S>(
            MessageCollection<S> messages, S source, int position, FactAction action)
        {
            // Usage is set only on the first call; UseInfo here is the predicate info passed to
            // the base constructor.
            if (!Used)
            {
                Used = true;
                UseInfo.Used = true;

                foreach (var argument in Arguments)
                    argument.Used = true;
            }

            switch (action)
            {
                case FactAction.Precondition:
                {
                    if (_isPrecondition)
                        messages.AddSemanticError(source, MessageCode.FactPreconditionAlreadyPresent, position);

                    if (_isAddition)
                        messages.AddSemanticError(source, MessageCode.FactPreconditionAlreadyAdded, position);

                    // A precondition is kept only when the fact is not already added, so after an
                    // addition a precondition reports an error and leaves _isPrecondition false.
                    _isPrecondition = _isPrecondition || !_isAddition;

                    break;
                }
                case FactAction.Addition:
                {
                    if (_isPrecondition)
                        messages.AddSemanticError(source, MessageCode.FactAdditionAlreadyRequired, position);

                    if (_isAddition)
                        messages.AddSemanticError(source, MessageCode.FactAdditionAlreadyPresent, position);

                    // The flag and AdditionCount change only when neither role was held, so a
                    // duplicate or conflicting addition is reported but never counted twice.
                    if (!(_isPrecondition || _isAddition))
                    {
                        _isAddition = true;
                        PredicateInfo.AdditionCount++;
                    }

                    break;
                }
                case FactAction.Deletion:
                {
                    if (_isDeletion)
                        messages.AddSemanticError(source, MessageCode.FactDeletionAlreadyPresent, position);

                    if (_isAddition)
                        messages.AddSemanticError(source, MessageCode.FactDeletionAlreadyAdded, position);

                    // A deletion is likewise counted once and never on an added fact, while a
                    // deletion after a precondition passes without error.
                    if (!(_isDeletion || _isAddition))
                    {
                        _isDeletion = true;
                        PredicateInfo.DeletionCount++;
                    }

                    break;
                }
                case FactAction.Initialization:
                {
                    // A repeated initialization is an error and adds no duplicate to InitialFacts.
                    if (_isInitial)
                        messages.AddSemanticError(source, MessageCode.InitialFactAlreadyPresent, position);
                    else
                    {
                        _isInitial = true;
                        PredicateInfo.InitialFacts.Add(this);
                    }

                    break;
                }
            }
        }
    }
}
