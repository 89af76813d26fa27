namespace Peltetra.Representation.Xml
{
  using System;

  /// <summary>
  /// Base class providing XPath access to XML object
  /// </summary>
  [Serializable]
  [CLSCompliant(true)]
  public abstract class XmlLocatable
  {
    /// <summary>
    /// Element XPath (may be null)
    /// </summary>
    private readonly String _xpath;

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="xpath">Element XPath (may be null)</param>
    protected internal XmlLocatable(String xpath)
    {
      this._xpath = xpath;
    }

    /// <summary>
    /// Element XPath (may be null)
    /// </summary>
    public String XPath
    {
      get { return this._xpath; }
    }
  }
}
