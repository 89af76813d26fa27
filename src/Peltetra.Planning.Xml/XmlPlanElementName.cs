/*
 * Element names for plan XML: plan root, actions and objects.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  public static class XmlPlanElementName
  {
    public const String Plan = "plan";
    public const String Action = "action";
    public const String Object = "object";
  }
}
