/*
 * Signature info for a function that starts read-only in both constructors, the parameterless one
 * getting an empty signature with no parameters.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable]
    internal class FunctionInfo<T> : SignatureInfo<T>
    {
        internal bool IsReadOnly;

        internal FunctionInfo(Signature<T> signature, TypeInfo<T>[] parameterTypeInfos) : base(signature, parameterTypeInfos)
        {
            IsReadOnly = true;
        }

        internal FunctionInfo()
        {
            IsReadOnly = true;
        }
    }
}
