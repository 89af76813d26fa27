/*
 * Stores the line number and position passed to the constructor and reports them through
 * IXmlLineInfo; both are fixed once the element exists.
 */
using System;
using System.Xml;

namespace Peltetra.Planning.Xml
{
  /// <summary>
  /// An element that keeps the line and column its start tag was read at.
  /// </summary>
  internal sealed class XmlElementWithLineInfo : XmlElement, IXmlLineInfo
  {
    private readonly Int32 _lineNumber;
    private readonly Int32 _linePosition;

    internal XmlElementWithLineInfo(String prefix, String localName, String namespaceURI,
      XmlDocument document, Int32 lineNumber, Int32 linePosition)
      : base(prefix, localName, namespaceURI, document)
    {
      this._lineNumber = lineNumber;
      this._linePosition = linePosition;
    }

    public Int32 LineNumber
    {
      get
      {
        return this._lineNumber;
      }
    }

    public Int32 LinePosition
    {
      get
      {
        return this._linePosition;
      }
    }

    /// <summary>
    /// Returns true whatever numbers were stored, zero included, so every instance claims to have
    /// position data.
    /// </summary>
    public Boolean HasLineInfo()
    {
      return true;
    }
  }
}
