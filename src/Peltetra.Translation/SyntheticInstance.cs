/*
 * Implements IInstance for an instance built directly from a signature id and an argument id
 * array, whose length gives ArgumentCount; GetArgumentIds returns that stored array itself.
 */
using Peltetra.Representation;

namespace Peltetra.Translation {
    using System;
    using System.Collections.Generic;

    [Serializable]
    internal sealed class SyntheticInstance<TSig, TObj> : IInstance<TSig, TObj> {
        private readonly TSig _signatureId;
        private readonly TObj[] _argumentIds;

        internal SyntheticInstance(TSig signatureId, TObj[] argumentIds) {
            _signatureId = signatureId;
            _argumentIds = argumentIds;
        }

        public TSig SignatureId {
            get { return _signatureId; }
        }

        public int ArgumentCount {
            get { return _argumentIds.Length; }
        }

        public IEnumerable<TObj> GetArgumentIds() {
            return _argumentIds;
        }
    }
}
