/*
 * Loads an XML file from its path and records where each element sits in the source text. While
 * Load runs, every element is created with the reader's current line and column. GetLineInfo
 * selects an element by XPath and returns that stored location, or null when no element matches.
 */
using System;
using System.IO;
using System.Xml;

namespace Peltetra.Planning.Xml
{
  internal sealed class XmlDocumentWithLineInfo : XmlDocument
  {
    private readonly String _path;
    private Boolean _loaded;
    private XmlTextReader _reader;

    internal XmlDocumentWithLineInfo(String path)
    {
      this._path = path;
    }

    internal String Path
    {
      get
      {
        return this._path;
      }
    }

    internal void Load()
    {
      if (!this._loaded)
      {
        this._reader = new XmlTextReader(File.OpenRead(this._path));
        // With the resolver cleared, external entities and DTDs are not fetched while parsing.
        this._reader.XmlResolver = null;
        try
        {
          Load(this._reader);
        }
        finally
        {
          this._reader.Close();
        }
        // The flag is set only after a load succeeds. A failing load leaves it false, so a later
        // call tries again.
        this._loaded = true;
      }
    }

    public override XmlElement CreateElement(String prefix, String localName,
      String namespaceURI)
    {
      // The recorded line and column are those of the reader at the moment the parser creates this
      // element during Load.
      return new XmlElementWithLineInfo(prefix, localName, namespaceURI,
        this, this._reader.LineNumber, this._reader.LinePosition);
    }

    internal IXmlLineInfo GetLineInfo(String xpath)
    {
      return this.SelectSingleNode(xpath) as XmlElementWithLineInfo;
    }
  }
}
