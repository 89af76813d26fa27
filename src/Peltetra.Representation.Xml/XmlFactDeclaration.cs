/*
 * Presents an internal fact declaration through IIdentifiedInstance: its name is the Id, its
 * predicate the SignatureId, and its arguments are given by name in stored order.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlFactDeclaration : XmlLocatable, IIdentifiedInstance<string, string, string>
    {
        #region Fields

        private readonly InternalFactDeclaration _fact;

        #endregion

        #region Constructors

        internal XmlFactDeclaration(string xpath, InternalFactDeclaration fact)
            : base(xpath)
        {
            _fact = fact;
        }

        #endregion

        public string Id
        {
            get { return _fact.Name; }
        }

        public string SignatureId
        {
            get { return _fact.Predicate; }
        }

        public int ArgumentCount
        {
            get { return _fact.Arguments.Count; }
        }

        /// <summary>
        /// An iterator: nothing is read until enumeration, and each enumeration walks the current
        /// argument list again, yielding one name per argument.
        /// </summary>
        public IEnumerable<string> GetArgumentIds()
        {
            foreach (InternalNamed argument in _fact.Arguments)
            {
                yield return argument.Name;
            }
        }
    }
}
