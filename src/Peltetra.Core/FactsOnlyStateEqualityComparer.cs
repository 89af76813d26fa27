/*
 * Lets hashed collections treat states with identical fact bits as one, ignoring variables, parent
 * and plan length; Equals and GetHashCode both read only the facts, so they agree.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Core {

    /// <summary>
    /// Tests the equality of two state instances based only on facts.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class FactsOnlyStateEqualityComparer : EqualityComparer<State> {

        public FactsOnlyStateEqualityComparer() {
        }

        public override bool Equals(State x, State y) {
            return x.FactsOnlyEquals(y);
        }

        public override int GetHashCode(State obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            return obj.GetFactsOnlyHashCode();
        }
    }
}
