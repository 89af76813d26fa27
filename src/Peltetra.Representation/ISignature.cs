/*
 * Declares a predicate or function signature: its id and typed parameter objects.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface ISignature<TType, TSig, TObj> : IIdentified<TSig>
    {
        int ParameterCount { get; }

        IEnumerable<IObject<TType, TObj>> GetParameters();
    }

}
