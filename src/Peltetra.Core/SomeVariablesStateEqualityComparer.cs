/*
 * Compares and hashes states by their facts plus the variables whose mask entry is true, so states
 * that differ only in unmasked variables count as equal. The mask is indexed by variable and must
 * be at least as long as the states' variable arrays.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Core {

    /// <summary>
    /// Tests the equality of two state instances based only on facts plus on a selection of variables.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public sealed class SomeVariablesStateEqualityComparer : EqualityComparer<State> {
        private bool[] _variables;

        public SomeVariablesStateEqualityComparer(bool[] variables) {
            _variables = variables;
        }

        public override bool Equals(State x, State y) {
            return x.SomeVariablesEquals(y, _variables);
        }

        public override int GetHashCode(State obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            return obj.GetSomeVariablesHashCode(_variables);
        }
    }
}
