/*
 * Attribute names for plan XML: object name and action operator.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  public static class XmlPlanAttributeName
  {
    public const String Name = "name";
    public const String Operator = "operator";
  }
}
