/*
 * Contract for building an instance from a signature id and zero or more argument ids.
 */
using System;

namespace Peltetra.Translation
{
    [CLSCompliant(true)]
    public interface IInstanceCreator<TSig, TObj>
    {
        Representation.IInstance<TSig, TObj> CreateInstance(TSig signatureId, params TObj[] argumentIds);
    }
}
