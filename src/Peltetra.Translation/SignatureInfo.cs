/*
 * Per-signature data used to number all ground instances densely. CalculateDerived must run in
 * signature order. It computes how many instances the parameter types allow. It places this
 * signature's id range right after the previous one's. It also stores mixed-radix place values for
 * the parameters on the signature.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal class SignatureInfo<T> : Usable
    {
        protected internal readonly TypeInfo<T>[] ParameterTypeInfos;
        internal readonly Signature<T> Signature;
        internal int MaxInstancesCount;

        internal SignatureInfo(Signature<T> signature, TypeInfo<T>[] parameterTypeInfos)
        {
            Signature = signature;
            ParameterTypeInfos = parameterTypeInfos;
        }

        internal SignatureInfo() : this(new Signature<T>(), new TypeInfo<T>[0])
        {
        }

        /// <summary>
        /// Product of the parameter types' object counts: types of 2 and 3 objects give 6, no
        /// parameters give 1, and any empty type gives 0.
        /// </summary>
        protected internal int CalculateMaxInstancesCount()
        {
            int instanceCount = 1;

            foreach (var type in ParameterTypeInfos)
                instanceCount *= type.Objects.Length;

            return instanceCount;
        }

        /// <summary>
        /// previousInfo's offset and MaxInstancesCount must already be final; with offset 0 and 6
        /// instances before, this signature starts at 6.
        /// </summary>
        protected internal void CalculateInstanceIdOffset(SignatureInfo<T> previousInfo)
        {
            Signature.InstanceIdOffset = previousInfo.Signature.InstanceIdOffset + previousInfo.MaxInstancesCount;
        }

        /// <summary>
        /// Parameter i's section size is the product of the object counts before it, so the first
        /// parameter varies fastest: counts 2 and 3 give sizes 1 and 2.
        /// </summary>
        internal void CalculateParameterSizes()
        {
            int parameterCount = ParameterTypeInfos.Length;

            var parameterSectionSizes = new Int32[parameterCount];
            var parameterObjectCounts = new Int32[parameterCount];

            int sectionSize = 1;
            TypeInfo<T> type;
            int objectCount;

            for (int i = 0; i < parameterCount; i++)
            {
                type = ParameterTypeInfos[i];
                parameterSectionSizes[i] = sectionSize;

                objectCount = type.Objects.Length;
                sectionSize *= objectCount;

                parameterObjectCounts[i] = objectCount;
            }

            Signature.ParameterSectionSizes = parameterSectionSizes;
            Signature.ParameterObjectCounts = parameterObjectCounts;
        }

        internal void CalculateDerived(SignatureInfo<T> previousInfo)
        {
            // Set first, since the next signature's offset reads this value.
            MaxInstancesCount = CalculateMaxInstancesCount();
            CalculateInstanceIdOffset(previousInfo);
            CalculateParameterSizes();
        }
    }
}
