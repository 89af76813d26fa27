/*
 * Identifies an object and gives the id of its type.
 */
using System;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IObject<TType, TObj> : IIdentified<TObj>
    {
        TType TypeId { get; }
    }

}
