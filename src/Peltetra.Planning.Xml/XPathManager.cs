/*
 * Builds XPath strings by joining element names with '/' separators. A positional step can be
 * added to pick the n-th match.
 */
using System;
using System.Globalization;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  internal static class XPathManager
  {
    private const Char ElementSeparator = '/';

    internal static String Create(String elementName)
    {
      return String.Concat(ElementSeparator, elementName);
    }

    internal static String Append(String xpath, String elementName)
    {
      return String.Concat(xpath, ElementSeparator, elementName);
    }

    /// <summary>
    /// The zero-based position becomes XPath's one-based index: position 0 with "action" gives
    /// "{xpath}/action[position()='1']".
    /// </summary>
    internal static String Append(String xpath, String elementName,
      int position)
    {
      return String.Format(CultureInfo.InvariantCulture,
        "{0}/{1}[position()='{2}']", xpath, elementName, position + 1);
    }

    internal static String Append(String xpath, String elementName,
      String subelementName, int position)
    {
      return String.Format(CultureInfo.InvariantCulture,
        "{0}/{1}/{2}[position()='{3}']", xpath, elementName, subelementName,
        position + 1);
    }
  }
}
