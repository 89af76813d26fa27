/*
 * Instance built from a function info's signature and arguments, which also keeps that function
 * info and an index.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal sealed class Variable<T> : Instance<T>
    {
        #region Fields

        internal readonly int Index;
        internal readonly FunctionInfo<T> FunctionInfo;

        #endregion

        #region Constructors

        internal Variable(FunctionInfo<T> functionInfo, Argument<T>[] arguments, int index)
            : base(functionInfo.Signature, arguments, functionInfo)
        {
            FunctionInfo = functionInfo;
            Index = index;
        }

        #endregion
    }
}
