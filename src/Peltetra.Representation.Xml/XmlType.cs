/*
 * Wraps a deserialized type declaration together with its XPath location; a type whose Parent is
 * null counts as a root.
 */
using System;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlType : XmlLocatable, IType<string>
    {
        #region Fields

        private readonly InternalTypeDeclaration _type;

        #endregion

        #region Constructors

        internal XmlType(string xpath, InternalTypeDeclaration type)
            : base(xpath)
        {
            _type = type;
        }

        #endregion

        #region IType<string> Members

        public string Id
        {
            get { return _type.Name; }
        }

        public bool IsRoot
        {
            get { return (_type.Parent == null); }
        }

        public string ParentId
        {
            get
            {
                // Check IsRoot first: for a root type this getter throws InvalidOperationException
                // instead of returning null.
                if (_type.Parent == null) throw new InvalidOperationException();
                return _type.Parent;
            }
        }

        #endregion
    }
}
