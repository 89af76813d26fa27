/*
 * Supplies a typed identifier that other representation interfaces inherit.
 */
using System;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IIdentified<T>
    {
        T Id { get; }
    }

}
