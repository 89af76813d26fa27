namespace Peltetra.Representation.Xml
{
  using System;
  using System.Resources;
  using System.Globalization;

  /// <summary>
  /// Internal resources
  /// </summary>
  [Serializable]
  internal sealed class Resources
  {
    #region Fields

    /// <summary>
    /// The resource manager for this class
    /// </summary>
    private readonly ResourceManager _resources;

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    internal Resources()
    {
      _resources = new ResourceManager(GetType());
    }

    #endregion

    #region Private Properties

    /// <summary>
    /// Gets the culture information for this instance
    /// </summary>
    private static CultureInfo Culture
    {
      get
      {
        return CultureInfo.CurrentUICulture;
      }
    }

    #endregion

    #region Internal Properties

    /// <summary>
    /// Looks up a localized string similar to The domain stream is not set..
    /// </summary>
    internal string NoDomainStreamSet
    {
      get
      {
        return _resources.GetString("NoDomainStreamSet", Culture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to The problem stream is not set..
    /// </summary>
    internal string NoProblemStreamSet
    {
      get
      {
        return _resources.GetString("NoProblemStreamSet", Culture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to No domain file found; exit.
    /// </summary>
    internal string NoDomainFound
    {
      get
      {
        return _resources.GetString("NoDomainFound", Culture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to No problem file found; exit.
    /// </summary>
    internal string NoProblemFound
    {
      get
      {
        return _resources.GetString("NoProblemFound", Culture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to The final result of decoding indicates the file has one or more parsing errors that should be corrected..
    /// </summary>
    internal string ParsingErrorsFound
    {
      get
      {
        return _resources.GetString("ParsingErrorsFound", Culture);
      }
    }

    /// <summary>
    /// Looks up a localized string similar to The problem refers to a different domain than provided..
    /// </summary>
    internal string DomainMismatchFound
    {
      get
      {
        return _resources.GetString("DomainMismatchFound", Culture);
      }
    }

    #endregion
  }
}
