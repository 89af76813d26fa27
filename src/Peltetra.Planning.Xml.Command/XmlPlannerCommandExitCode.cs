using System;

namespace Peltetra.Planning.Xml.Command
{
    /// <summary>
    /// Represents the exit codes of the Peltetra.Planning.Xml.Command assembly.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public static class XmlPlannerCommandExitCode
    {
        #region Fields

        /// <summary>
        /// The exit code that indicates no errors were encountered.
        /// </summary>
        public const int AllOk = 0;

        /// <summary>
        /// The exit code that indicates that the search algorithm could not find a plan.
        /// </summary>
        public const int PlanNotFound = -1;

        /// <summary>
        /// The exit code that indicates one of the arguments provided by the client is null or
        /// contains an invalid value.
        /// </summary>
        public const int InvalidArguments = -2;

        /// <summary>
        ///  The exit code that indicates an error was encountered translating the input/output documents.
        /// </summary>
        public const int TranslationError = -3;

        /// <summary>
        /// The exit code that indicates an error was encountered exporting an XML schema.
        /// </summary>
        public const int ExportError = -4;

        /// <summary>
        /// The exit code that indicates an unexpected exception was encountered.
        /// </summary>
        public const int InternalError = -5;

        #endregion
    }
}
