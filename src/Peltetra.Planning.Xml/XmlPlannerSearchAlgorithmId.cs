/*
 * Six search algorithm identifiers; the weighted A* class reports WeightedAStar.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public enum XmlPlannerSearchAlgorithmId
  {
    AStar, BeamSearch, Dijkstra, EnforcedHillClimbing, HillClimbing, WeightedAStar
  }
}
