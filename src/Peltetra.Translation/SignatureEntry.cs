/*
 * Pairs a signature id with the Signature that encodes and decodes its instances.
 */
namespace Peltetra.Translation {
    using System;

    [Serializable]
    internal sealed class SignatureEntry<TSig, TObj> {
        internal readonly TSig Id;
        internal readonly Signature<TObj> Signature;

        internal SignatureEntry(TSig id, Signature<TObj> signature) {
            Id = id;
            Signature = signature;
        }
    }
}
