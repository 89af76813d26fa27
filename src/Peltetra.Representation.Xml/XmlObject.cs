/*
 * Presents an internal object declaration through IObject, giving its name as the Id and its type
 * name as the TypeId; both are read from the wrapped declaration on every access.
 */
using System;
using Peltetra.Representation.Xml.Internal;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlObject : XmlLocatable, IObject<string, string>
    {
        #region Fields

        private readonly InternalObjectDeclaration _object;

        #endregion

        #region Constructors

        internal XmlObject(string xpath, InternalObjectDeclaration obj)
            : base(xpath)
        {
            _object = obj;
        }

        #endregion

        public string Id
        {
            get { return _object.Name; }
        }

        public string TypeId
        {
            get { return _object.Type; }
        }
    }
}
