/*
 * Read-only wrapper over a deserialized variable declaration and its XPath. It exposes the
 * variable's name, the function it refers to, and its argument names.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlVariableDeclaration : XmlLocatable, IIdentifiedInstance<string, string, string>
    {
        #region Fields

        private readonly InternalVariableDeclaration _variable;

        #endregion

        #region Constructors

        internal XmlVariableDeclaration(string xpath, InternalVariableDeclaration variable)
            : base(xpath)
        {
            _variable = variable;
        }

        #endregion

        public string Id
        {
            get { return _variable.Name; }
        }

        public string SignatureId
        {
            // The signature id is the declaration's function name.
            get { return _variable.Function; }
        }

        public int ArgumentCount
        {
            get { return _variable.Arguments.Count; }
        }

        public IEnumerable<string> GetArgumentIds()
        {
            // Arguments are yielded lazily, by name only and in stored order; unlike XmlSignature
            // parameters, they get no XPath-bearing wrappers.
            foreach (InternalNamed argument in _variable.Arguments)
            {
                yield return argument.Name;
            }
        }
    }
}
