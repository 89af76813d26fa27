using System.Text;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Provides default values for common parameters.
    /// </summary>
    [System.CLSCompliant(true)]
    [System.Serializable]
    public static class XmlPlannerDefaultValue
    {
        private static readonly XmlPlannerSearchAlgorithm _searchAlgorithm =
            XmlPlannerSearchAlgorithm.Create(XmlPlannerSearchAlgorithmId.AStar);

        /// <summary>
        /// Provides the default domain path.
        /// </summary>
        public const string DomainPath = "domain.xml";

        /// <summary>
        /// Provides the default problem path.
        /// </summary>
        public const string ProblemPath = "problem.xml";

        /// <summary>
        /// Provides the default output path.
        /// </summary>
        public const string OutputPath = "plan.xml";

        /// <summary>
        /// Provides the default output encoding source
        /// </summary>
        public const XmlPlannerOutputEncodingSource OutputEncodingSource = XmlPlannerOutputEncodingSource.Problem;

        /// <summary>
        /// Provides the default output encoding.
        /// </summary>
        public static readonly Encoding OutputEncoding = Encoding.UTF8;

        /// <summary>
        /// Provides the default overwrite option.
        /// </summary>
        public const bool OverwriteOutput = true;

        /// <summary>
        /// Provides the default time limit option.
        /// </summary>
        public const bool MaxTimeEnabled = false;

        /// <summary>
        /// Provides the default time limit.
        /// </summary>
        public const long MaxTime = 1;

        /// <summary>
        /// Provides the default plan length limit option.
        /// </summary>
        public const bool MaxPlanLengthEnabled = false;

        /// <summary>
        /// Provides the default plan length limit.
        /// </summary>
        public const int MaxPlanLength = 1;

        /// <summary>
        /// Provides a default instance of an XmlPlannerSearchAlgorithm class.
        /// </summary>
        public static XmlPlannerSearchAlgorithm SearchAlgorithm
        {
            get
            {
                return _searchAlgorithm.Clone();
            }
        }

        /// <summary>
        /// Provides the default root type option.
        /// </summary>
        public const bool RootTypeEnabled = false;

        /// <summary>
        /// Provides the default root type.
        /// </summary>
        public const string RootType = "object";

        /// <summary>
        /// Provides the default inequality predicate option.
        /// </summary>
        public const bool InequalitiesEnabled = false;
    }
}
