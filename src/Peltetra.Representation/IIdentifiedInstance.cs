/*
 * Describes an instance that carries its own identifier, such as a declared fact or variable.
 */
using System;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IIdentifiedInstance<TSig, TObj, TId> : IInstance<TSig, TObj>, IIdentified<TId>
    {
    }

}
