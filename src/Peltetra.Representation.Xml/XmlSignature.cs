/*
 * Read-only view over a deserialized signature that also records its XPath location. Id and
 * ParameterCount read the wrapped data. GetParameters lazily wraps each parameter in an XmlObject
 * whose path extends this signature's path.
 */
using System;
using System.Collections.Generic;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlSignature : XmlLocatable, ISignature<string, string, string>
    {
        #region Fields

        private readonly InternalSignature _signature;

        #endregion

        #region Constructors

        internal XmlSignature(string xpath, InternalSignature signature)
            : base(xpath)
        {
            _signature = signature;
        }

        #endregion

        public string Id
        {
            get { return _signature.Name; }
        }

        public int ParameterCount
        {
            get { return _signature.Parameters.Count; }
        }

        public IEnumerable<IObject<string, string>> GetParameters()
        {
            // XPath positions start at 1, so the first parameter gets "[position()='1']". The
            // counter advances after each yield, so it runs only as far as the caller enumerates.
            int position = 1;

            foreach (InternalObjectDeclaration parameter in _signature.Parameters)
            {
                string xpath = XPathManager.Append(XPath, XmlElementName.Parameter, position);

                yield return new XmlObject(xpath, parameter);

                position++;
            }
        }
    }
}
