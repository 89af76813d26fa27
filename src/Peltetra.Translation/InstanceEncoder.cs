/*
 * Maps a caller's instance, given as a signature identifier plus argument identifiers, to its
 * numeric id. GetId looks up the signature and checks that the argument count matches its
 * parameter count. It also checks that arguments are present. It then passes an enumerator over
 * the argument identifiers and the object table to the signature, which computes the id.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class InstanceEncoder<TSig, TObj>
    {
        private readonly Resources _resources;
        private readonly SignatureType _signatureType;
        private readonly IDictionary<TSig, Signature<TObj>> _signatures;
        private readonly IDictionary<TObj, Object> _objects;

        internal InstanceEncoder(Resources resources, SignatureType signatureType,
            IDictionary<TSig, Signature<TObj>> signatures, IDictionary<TObj, Object> objects)
        {
            _resources = resources;
            _signatureType = signatureType;
            _signatures = signatures;
            _objects = objects;
        }

        /// <summary>
        /// The count is checked before the arguments are fetched, so a wrong count is reported even
        /// when GetArgumentIds would return null.
        /// </summary>
        private IEnumerator<TObj> GetAndCheckArgumentIds(
            int argumentCount, int requiredArgumentCount, IInstance<TSig, TObj> instance)
        {
            if (argumentCount != requiredArgumentCount)
                throw new ArgumentException(_resources.InvalidArgumentCount, "instance");

            var argumentIds = instance.GetArgumentIds();
            if (argumentIds == null)
                throw new ArgumentException(_resources.NullArguments, "instance");

            return argumentIds.GetEnumerator();
        }

        public int GetId(IInstance<TSig, TObj> instance)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");

            // Any KeyNotFoundException raised inside this block, from the signature lookup or from
            // the id computation, is reported as an unknown signature of this encoder's kind.
            try
            {
                var signature = _signatures[instance.SignatureId];
                int argumentCount = instance.ArgumentCount;

                return signature.GetInstanceId(argumentCount,
                    GetAndCheckArgumentIds(argumentCount, signature.ParameterCount, instance),
                    _objects);
            }
            catch (KeyNotFoundException)
            {
                throw new ArgumentException(
                    _resources.GetUnknownSignature(_signatureType), "instance");
            }
        }
    }
}
