/*
 * Three sources for the output encoding: domain, problem, configuration.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public enum XmlPlannerOutputEncodingSource
  {
    Domain, Problem, Configuration
  }
}
