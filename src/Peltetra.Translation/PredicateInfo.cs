/*
 * Holds what translation knows about one predicate and, through CalculateDerived, turns the counts
 * of how its facts are added and deleted into a classification, an upper bound on its instances
 * and the initial instance ids registered on its Signature. The derived steps run in one fixed
 * order, since each reads what an earlier one set. The sorted id array that IsInitial searches is
 * set only as the last step, so IsInitial can be used only after CalculateDerived; before it the
 * array is null and Array.BinarySearch throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Translation {
    [Serializable]
    internal sealed class PredicateInfo<T> : SignatureInfo<T> {
        internal readonly IList<Fact<T>> InitialFacts;
        /// <summary>
        /// Sorted ascending, because IsInitial finds ids by binary search.
        /// </summary>
        private int[] _initialIds;
        internal int AdditionCount;
        internal int DeletionCount;
        internal bool IsStatic;
        internal FactWay FactsWay;
        internal bool IsInequality;

        internal PredicateInfo(Signature<T> signature, params TypeInfo<T>[] parameterTypeInfos) : base(signature, parameterTypeInfos) {
            FactsWay = FactWay.None;
            InitialFacts = new List<Fact<T>>();
        }

        internal PredicateInfo() {
        }

        internal bool IsInitial(Fact<T> fact) {
            return Array.BinarySearch(_initialIds, fact.Id) >= 0;
        }

        /// <summary>
        /// AdditionCount 0 and DeletionCount 3 gives Deletion, and 2 and 0 gives Addition. When
        /// both are zero the predicate is marked static and FactsWay is left as it was. When both
        /// are nonzero nothing changes.
        /// </summary>
        private void CalculateFactsWay() {
            if (AdditionCount == 0) {
                if (DeletionCount == 0)
                    IsStatic = true;
                else {
                    FactsWay = FactWay.Deletion;
                }
            }
            else {
                if (DeletionCount == 0)
                    FactsWay = FactWay.Addition;
            }
        }

        /// <summary>
        /// Reads FactsWay and IsStatic, so it must run after CalculateFactsWay; a static predicate
        /// leaves MaxInstancesCount untouched. For Addition the initial facts are taken off the
        /// full count: 12 possible instances with 4 initial facts gives 8.
        /// </summary>
        private void CalculateMaxFactsCount() {
            if (!IsStatic) {
                if (FactsWay == FactWay.Deletion)
                    MaxInstancesCount = InitialFacts.Count;
                else {
                    int maxFactsCount = CalculateMaxInstancesCount();
                    if (FactsWay == FactWay.Addition)
                        maxFactsCount -= InitialFacts.Count;
                    MaxInstancesCount = maxFactsCount;
                }
            }
        }

        /// <summary>
        /// Each fact's Id is computed here before it is read, so the array never holds an id from
        /// before CalculateId ran.
        /// </summary>
        private int[] GetInitialIds() {
            int[] initialIds = new int[InitialFacts.Count];
            int i = 0;
            foreach (var fact in InitialFacts) {
                fact.CalculateId();
                initialIds[i] = fact.Id;
                i++;
            }
            Array.Sort(initialIds);
            return initialIds;
        }

        private void ExtractInitialIds() {
            _initialIds = GetInitialIds();
        }

        /// <summary>
        /// For Addition the map is sized MaxInstancesCount plus the initial count, which restores
        /// the full count subtracted in CalculateMaxFactsCount (8 + 4 = 12). Its ids are shifted
        /// down by InstanceIdOffset, so the offset and the bound must already be computed. For
        /// every other FactsWay nothing is registered.
        /// </summary>
        private void CreateInstanceIdsMap() {
            switch (FactsWay) {
                case FactWay.Addition:
                    int[] initialIds = GetInitialIds();
                    Signature.SetInitialInstanceIds(initialIds, InitialInstancesBound.Minimum);
                    Signature.CreateInstanceIdMap(Array.ConvertAll(initialIds, id => id - Signature.InstanceIdOffset), MaxInstancesCount + initialIds.Length);
                    break;
                case FactWay.Deletion:
                    Signature.SetInitialInstanceIds(GetInitialIds(), InitialInstancesBound.Maximum);
                    break;
            }
        }

        /// <summary>
        /// The order matters: FactsWay feeds the bound and the id map, the offset taken from
        /// previousInfo feeds the map's shifted ids, and the cached ids come last.
        /// </summary>
        internal void CalculateDerived(PredicateInfo<T> previousInfo) {
            CalculateFactsWay();
            CalculateInstanceIdOffset(previousInfo);
            CalculateMaxFactsCount();
            CalculateParameterSizes();
            CreateInstanceIdsMap();
            ExtractInitialIds();
        }
    }
}
