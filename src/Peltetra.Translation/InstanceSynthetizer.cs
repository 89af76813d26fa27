/*
 * Default instance creator: wraps the signature identifier and argument identifiers in a synthetic
 * instance without further checks.
 */
using System;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class InstanceSynthetizer<TSig, TObj> : IInstanceCreator<TSig, TObj>
    {
        internal InstanceSynthetizer()
        {
        }

        public IInstance<TSig, TObj> CreateInstance(TSig signatureId, params TObj[] argumentIds)
        {
            return new SyntheticInstance<TSig, TObj>(signatureId, argumentIds);
        }
    }
}
