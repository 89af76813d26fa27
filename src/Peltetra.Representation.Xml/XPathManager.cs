/*
 * Builds XPath strings one step at a time. Create starts an absolute path, and each Append adds a
 * slash-separated element step, optionally filtered by position or by an attribute value.
 * XmlSignature uses these steps to give each parameter its own location.
 */
using System;
using System.Globalization;

namespace Peltetra.Representation.Xml
{
    [Serializable()]
    internal static class XPathManager
    {
        #region Fields

        private const char ElementSeparator = '/';

        #endregion

        internal static string Create(string elementName)
        {
            return string.Concat(ElementSeparator, elementName);
        }

        internal static string Append(string xpath, string elementName)
        {
            return string.Concat(xpath, ElementSeparator, elementName);
        }

        /// <summary>
        /// XPath positions start at 1; for example Append("/domain", "parameter", 2) gives
        /// "/domain/parameter[position()='2']".
        /// </summary>
        internal static string Append(string xpath, string elementName, int position)
        {
            return string.Concat(
                xpath, ElementSeparator,                
                string.Format(CultureInfo.InvariantCulture, "{0}[position()='{1}']", elementName, position)
                );
        }

        internal static string Append(string xpath, string elementName, string idName, string idValue)
        {
            return string.Concat(
                xpath, ElementSeparator,
                string.Format(CultureInfo.InvariantCulture, "{0}[@{1}='{2}']", elementName, idName, idValue)
                );
        }
    }
}
