/*
 * Three planner message kinds: parser error, error, warning.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public enum XmlPlannerMessageType
  {
    ParserError, Error, Warning
  }
}
