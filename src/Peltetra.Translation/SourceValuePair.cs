/*
 * Holds an immutable value together with the source it came from.
 */
namespace Peltetra.Translation {
    using System;

    [Serializable]
    internal struct SourceValuePair<S, V> {
        internal readonly S Source;
        internal readonly V Value;

        internal SourceValuePair(S source, V value) {
            Source = source;
            Value = value;
        }
    }
}
