/*
 * Two input file kinds for planner messages: domain and problem.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public enum XmlPlannerMessageFileType
  {
    Domain, Problem
  }
}
