/*
 * Types form a hierarchy in which each non-root type names a parent type id.
 */
using System;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IType<T> : IIdentified<T>
    {
        bool IsRoot { get; }
        T ParentId { get; }
    }

}
