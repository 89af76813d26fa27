/*
 * Turns a numeric instance id back into a signature identifier and argument identifiers, using a
 * replaceable creator to build the returned instance. Ids are laid out as consecutive ranges, one
 * per signature entry. _signatureMaxInstanceIds holds the upper boundary of each range in
 * ascending order, so a binary search finds the owning entry.
 */
using System;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class InstanceDecoder<TSig, TObj>
    {
        private readonly Resources _resources;
        private readonly SignatureEntry<TSig, TObj>[] _signatureEntries;
        private readonly int[] _signatureMaxInstanceIds;
        private readonly int _instanceCount;
        private readonly Type<TObj>[] _types;
        private IInstanceCreator<TSig, TObj> _instanceCreator;

        internal InstanceDecoder(Resources resources,
            SignatureEntry<TSig, TObj>[] signatureEntries, int[] signatureMaxInstanceIds,
            int instanceCount, Type<TObj>[] types)
        {
            _resources = resources;
            _signatureEntries = signatureEntries;
            _signatureMaxInstanceIds = signatureMaxInstanceIds;
            _instanceCount = instanceCount;
            _types = types;
            // Until SetInstanceCreator replaces it, results are plain synthetic instances.
            _instanceCreator = new InstanceSynthetizer<TSig, TObj>();
        }

        public void SetInstanceCreator(IInstanceCreator<TSig, TObj> instanceCreator)
        {
            if (instanceCreator == null)
                throw new ArgumentNullException("instanceCreator");

            _instanceCreator = instanceCreator;
        }

        public IInstance<TSig, TObj> GetInstance(int id)
        {
            if (id < 0 || id >= _instanceCount)
                throw new ArgumentException(_resources.UnknownIdentifier, "id");

            // An exact hit gives that index; otherwise the complement gives the first boundary
            // above id. With boundaries {3, 9}, id 5 yields ~1 and so entry 1, and id 3 yields
            // entry 0.
            int idx = Array.BinarySearch(_signatureMaxInstanceIds, id);
            if (idx < 0) idx = ~idx;

            var entry = _signatureEntries[idx];

            return _instanceCreator.CreateInstance(entry.Id,
                entry.Signature.GetInstanceArgumentIds(id, _types));
        }
    }
}
