/*
 * Base for a ground instance of a signature: keeps the signature, its arguments and the Usable to
 * flag, and derives a numeric Id from the arguments.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal abstract class Instance<T> : Usable
    {
        protected internal Instance(Signature<T> signature,
            Argument<T>[] arguments, Usable useInfo)
        {
            Signature = signature;
            Arguments = arguments;
            UseInfo = useInfo;
        }

        internal readonly Signature<T> Signature;
        internal Int32 Id;
        internal readonly Argument<T>[] Arguments;
        protected readonly Usable UseInfo;

        /// <summary>
        /// Call after the arguments hold their final values, since the signature computes Id from
        /// them.
        /// </summary>
        internal void CalculateId()
        {
            Id = Signature.GetInstanceId(Arguments);
        }
    }
}
