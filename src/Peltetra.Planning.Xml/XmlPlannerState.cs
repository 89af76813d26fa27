/*
 * Eight planner states, declared from Stopped through setup, translation, search and output
 * writing.
 */
using System;

namespace Peltetra.Planning.Xml
{
  [Serializable]
  [CLSCompliant(true)]
  public enum XmlPlannerState
  {
    Stopped, Starting, SettingUpTranslator, Translating, SettingUpSearcher,
    Searching, SettingUpOutputWriter, WritingOutput
  }
}
