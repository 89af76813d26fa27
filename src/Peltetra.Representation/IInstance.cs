/*
 * Describes a signature applied to objects, given as a signature id and argument ids.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Representation
{

    [CLSCompliant(true)]
    public interface IInstance<TSig, TObj>
    {
        TSig SignatureId { get; }
        int ArgumentCount { get; }

        IEnumerable<TObj> GetArgumentIds();
    }

}
