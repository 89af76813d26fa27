/*
 * Lowest accepted maximum time and maximum plan length, both one.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public static class XmlPlannerMinimumValue
  {
    public const long MaxTime = 1;
    public const int MaxPlanLength = 1;
  }
}
