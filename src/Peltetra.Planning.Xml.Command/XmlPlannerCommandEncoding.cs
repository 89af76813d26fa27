using System;

namespace Peltetra.Planning.Xml.Command
{
    /// <summary>
    /// Represents the encoding names of the Peltetra.Planning.Xml.Command assembly.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandEncoding
    {
        #region Fields

        /// <summary>
        /// A string that represents an XML problem encoding.
        /// </summary>
        public const string Problem = "problem";

        /// <summary>
        /// A string that represents an XML domain encoding.
        /// </summary>
        public const string Domain = "domain";

        #endregion
    }
}
