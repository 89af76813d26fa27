/*
 * Supplies localized message text from the assembly resources that are named after this class.
 * Each lookup reads the current UI culture at the moment of the call, so a culture change between
 * calls affects the next message. Plain properties return a stored string under a fixed key.
 * Methods with parameters fetch a stored format string and fill its placeholders through a shared
 * private helper. Enum-based lookups use the enum member's name as the resource key.
 */
using System;
using System.Globalization;
using System.Resources;

using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  internal sealed class Resources
  {
    /// <summary>
    /// Created once per instance and used by every lookup below.
    /// </summary>
    private readonly ResourceManager _resources;

    internal Resources()
    {
      // Passing the runtime type makes the manager look for resources under this class's full name
      // in its own assembly.
      this._resources = new ResourceManager(this.GetType());
    }

    /// <summary>
    /// Read on each access rather than cached, so every lookup follows whatever UI culture is
    /// current when it runs.
    /// </summary>
    private static CultureInfo Culture
    {
      get
      {
        return CultureInfo.CurrentUICulture;
      }
    }

    internal String NullDomainPath
    {
      get
      {
        return this._resources.GetString("NullDomainPath", Culture);
      }
    }

    internal String EmptyDomainPath
    {
      get
      {
        return this._resources.GetString("EmptyDomainPath", Culture);
      }
    }

    internal String NullProblemPath
    {
      get
      {
        return this._resources.GetString("NullProblemPath", Culture);
      }
    }

    internal String EmptyProblemPath
    {
      get
      {
        return this._resources.GetString("EmptyProblemPath", Culture);
      }
    }

    internal String NullOutputPath
    {
      get
      {
        return this._resources.GetString("NullOutputPath", Culture);
      }
    }

    internal String NullOutputEncoding
    {
      get
      {
        return this._resources.GetString("NullOutputEncoding", Culture);
      }
    }

    internal String EmptyOutputPath
    {
      get
      {
        return this._resources.GetString("EmptyOutputPath", Culture);
      }
    }

    internal String NullPredicate
    {
      get
      {
        return this._resources.GetString("NullPredicate", Culture);
      }
    }

    internal String EmptyPredicate
    {
      get
      {
        return this._resources.GetString("EmptyPredicate", Culture);
      }
    }

    internal String PredicateAlreadyExists
    {
      get
      {
        return this._resources.GetString("PredicateAlreadyExists", Culture);
      }
    }

    internal String PredicateNotFound
    {
      get
      {
        return this._resources.GetString("PredicateNotFound", Culture);
      }
    }

    internal String NullType
    {
      get
      {
        return this._resources.GetString("NullType", Culture);
      }
    }

    internal String EmptyType
    {
      get
      {
        return this._resources.GetString("EmptyType", Culture);
      }
    }

    internal String NoPlanFound
    {
      get
      {
        return this._resources.GetString("NoPlanFound", Culture);
      }
    }

    internal String DomainMismatch
    {
      get
      {
        return this._resources.GetString("DomainMismatch", Culture);
      }
    }

    internal String UnknownSearchAlgorithm
    {
      get
      {
        return this._resources.GetString("UnknownSearchAlgorithm", Culture);
      }
    }

    internal String BeamWidth
    {
      get
      {
        return this._resources.GetString("BeamWidth", Culture);
      }
    }

    internal String HeuristicWeight
    {
      get
      {
        return this._resources.GetString("HeuristicWeight", Culture);
      }
    }

    internal String With
    {
      get
      {
        return this._resources.GetString("With", Culture);
      }
    }

    internal String And
    {
      get
      {
        return this._resources.GetString("And", Culture);
      }
    }

    /// <summary>
    /// The key is the enum member's name, so a member named X is looked up under "X" and needs a
    /// resource entry of that exact name.
    /// </summary>
    internal String GetMessage(MessageCode code)
    {
      return this._resources.GetString(code.ToString(), Culture);
    }

    /// <summary>
    /// Builds the key by prefixing the code's name with "Inequality", then fills placeholder {0}
    /// with the predicate id and {1} with the type id.
    /// </summary>
    internal String GetInequalityMessage(MessageCode code,
      InequalityPredicate<string, string> inequality)
    {
      CultureInfo culture = Culture;
      // This key-building format call passes no culture, which is harmless here because only the
      // enum's name is inserted.
      String result = this._resources.GetString(String.Format(
        "Inequality{0}", code), culture);
      // For a stored text such as "{0} differs from {1}" with predicate id "p" and type id "t",
      // the result is "p differs from t".
      return String.Format(culture, result,
        inequality.PredicateId, inequality.TypeId);
    }

    /// <summary>
    /// Shared by the Get…OutOfRange, path and variable helpers: the named resource is the format
    /// string, and the arguments fill its placeholders in order.
    /// </summary>
    private String GetMessage(String name, params Object[] arguments)
    {
      CultureInfo culture = Culture;
      // Formatting uses the UI culture, so numbers follow its conventions; a float 0.5 renders as
      // "0,5" under a culture that uses a decimal comma.
      return String.Format(culture,
        this._resources.GetString(name, culture), arguments);
    }

    /// <summary>
    /// The minimum fills placeholder {0} of the range message; the three range helpers below work
    /// the same way.
    /// </summary>
    internal String GetMaxTimeOutOfRange(long minimum)
    {
      return GetMessage("MaxTimeOutOfRange", minimum);
    }

    internal String GetMaxPlanLengthOutOfRange(int minimum)
    {
      return GetMessage("MaxPlanLengthOutOfRange", minimum);
    }

    internal String GetBeamWidthOutOfRange(int minimum)
    {
      return GetMessage("BeamWidthOutOfRange", minimum);
    }

    internal String GetHeuristicWeightOutOfRange(float minimum)
    {
      return GetMessage("HeuristicWeightOutOfRange", minimum);
    }

    /// <summary>
    /// The path is inserted unchanged as {0}; each path-based helper below follows this pattern
    /// with its own key.
    /// </summary>
    internal String GetInsufficientReadPermissions(String path)
    {
      return GetMessage("InsufficientReadPermissions", path);
    }

    internal String GetInsufficientWritePermissions(String path)
    {
      return GetMessage("InsufficientWritePermissions", path);
    }

    internal String GetInvalidPath(String path)
    {
      return GetMessage("InvalidPath", path);
    }

    internal String GetFileNotFound(String path)
    {
      return GetMessage("FileNotFound", path);
    }

    internal String GetFileAlreadyExists(String path)
    {
      return GetMessage("FileAlreadyExists", path);
    }

    internal String GetFileCanNotBeWritten(String path)
    {
      return GetMessage("FileCanNotBeWritten", path);
    }

    internal String GetNoDomainFound(String path)
    {
      return GetMessage("NoDomainFound", path);
    }

    internal String GetNoProblemFound(String path)
    {
      return GetMessage("NoProblemFound", path);
    }

    /// <summary>
    /// Like GetMessage(MessageCode), this uses the enum member's name as the key.
    /// </summary>
    internal String GetSearchAlgorithmName(XmlPlannerSearchAlgorithmId algorithmId)
    {
      return this._resources.GetString(algorithmId.ToString(), Culture);
    }

    /// <summary>
    /// Both overloads share one key with the variable as {0} and the value as {1}; only the value's
    /// type, and so how it is formatted, differs.
    /// </summary>
    internal String GetVariableEqualValue(String variable, int value)
    {
      return GetMessage("VariableEqualValue", variable, value);
    }

    internal String GetVariableEqualValue(String variable, float value)
    {
      return GetMessage("VariableEqualValue", variable, value);
    }
  }
}
