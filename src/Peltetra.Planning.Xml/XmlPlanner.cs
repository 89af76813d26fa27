using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using Peltetra.Translation;
using Peltetra.Representation.Xml;
using Peltetra.Searching;
using Peltetra.Searching.Specialized;

namespace Peltetra.Planning.Xml
{
    /// <summary>
    /// Represents an XML planner for ADL problems.
    /// </summary>
    [CLSCompliant(true)]
    public sealed class XmlPlanner
    {
        #region Attributes

        private XmlPlannerState _state;
        private bool _canceled;
        private DateTime _startTime;

        private readonly Resources _resources;

        private string _domainPath;
        private string _problemPath;

        private string _outputPath;
        private XmlPlannerOutputEncodingSource _outputEncodingSource;
        private Encoding _outputEncoding;
        private bool _overwriteOutput;

        private bool _maxTimeEnabled;
        private long _maxTime;
        private bool _maxPlanLengthEnabled;
        private int _maxPlanLength;

        private XmlPlannerSearchAlgorithmSequence _searchAlgorithms;

        private readonly XmlPlannerInequalitySet _inequalities;

        private readonly Translator<string, string, string, string, string, string, string> _translator;
        private readonly XmlParser _parser;

        event EventHandler<XmlPlannerStateChangedEventArgs> _stateChanged;
        event EventHandler<XmlPlannerSearchAlgorithmSelectedEventArgs> _searchAlgorithmSelected;
        #endregion

        #region Events

        /// <summary>
        /// Occurs when the state of the planner has changed.
        /// </summary>
        public event EventHandler<XmlPlannerStateChangedEventArgs> StateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _stateChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _stateChanged -= value;
            }
        }

        /// <summary>
        /// Occurs when a single or composite search algorithm is selected.
        /// </summary>
        public event EventHandler<XmlPlannerSearchAlgorithmSelectedEventArgs> SearchAlgorithmSelected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _searchAlgorithmSelected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _searchAlgorithmSelected -= value;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets the current state of the planner.
        /// </summary>
        public XmlPlannerState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Gets whether the planning operation was canceled or not.
        /// </summary>
        public bool Canceled
        {
            get { return _canceled; }
        }

        internal XmlParser Parser
        {
            get { return _parser; }
        }

        internal Translator<string, string, string, string, string, string, string> Translator
        {
            get { return _translator; }
        }

        internal Resources Resources
        {
            get { return _resources; }
        }

        /// <summary>
        /// Gets or sets the path of an XML file with the domain definition.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// the value is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// the value is an empty string.
        /// </exception>
        public string DomainPath
        {
            get
            {
                return _domainPath;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(
                        "value", _resources.NullDomainPath);
                }
                else if (value.Length == 0)
                {
                    throw new ArgumentException(_resources.EmptyDomainPath, "value");
                }
                else
                {
                    _domainPath = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the path of an XML file with the problem definition.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// the value is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// the value is an empty string.
        /// </exception>
        public string ProblemPath
        {
            get
            {
                return _problemPath;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(
                        "value", _resources.NullProblemPath);
                }
                else if (value.Length == 0)
                {
                    throw new ArgumentException(_resources.EmptyProblemPath, "value");
                }
                else
                {
                    _problemPath = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the path where the XML file with the plan will be written.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// the value is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// the value is an empty string.
        /// </exception>
        public string OutputPath
        {
            get
            {
                return _outputPath;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(
                        "value", _resources.NullOutputPath);
                }
                else if (value.Length == 0)
                {
                    throw new ArgumentException(_resources.EmptyOutputPath, "value");
                }
                else
                {
                    _outputPath = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether an existing output file should be overwritten or not.
        /// </summary>
        public bool OverwriteOutput
        {
            get
            {
                return _overwriteOutput;
            }
            set
            {
                _overwriteOutput = value;
            }
        }

        /// <summary>
        /// Gets or sets the source of the encoding of the output XML file.
        /// </summary>
        public XmlPlannerOutputEncodingSource OutputEncodingSource
        {
            get
            {
                return _outputEncodingSource;
            }
            set
            {
                _outputEncodingSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the encoding of the output XML file.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// the value is null.
        /// </exception>
        public Encoding OutputEncoding
        {
            get
            {
                return _outputEncoding;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(
                        "value", _resources.NullOutputEncoding);
                }

                _outputEncoding = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the planner operation has a limit of 
        /// available time to find a solution or not.
        /// </summary>
        public bool MaxTimeEnabled
        {
            get
            {
                return _maxTimeEnabled;
            }
            set
            {
                _maxTimeEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum amount of available time in milliseconds
        /// to find a solution. The default value is one millisecond.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// the value is less than one millisecond.
        /// </exception>
        public long MaxTime
        {
            get
            {
                return _maxTime;
            }
            set
            {
                if (value < XmlPlannerMinimumValue.MaxTime)
                {
                    throw new ArgumentOutOfRangeException(
                        "value", _resources.GetMaxTimeOutOfRange(XmlPlannerMinimumValue.MaxTime));
                }
                _maxTime = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the planning operation has a limit of 
        /// available plan length to find a solution or not.
        /// </summary>
        public bool MaxPlanLengthEnabled
        {
            get
            {
                return _maxPlanLengthEnabled;
            }
            set
            {
                _maxPlanLengthEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum length of an acceptable plan to solve
        /// the problem. The default value is one step.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// the value is less than one step.
        /// </exception>
        public int MaxPlanLength
        {
            get
            {
                return _maxPlanLength;
            }
            set
            {
                if (value < XmlPlannerMinimumValue.MaxPlanLength)
                {
                    throw new ArgumentOutOfRangeException(
                        "value", _resources.GetMaxPlanLengthOutOfRange(XmlPlannerMinimumValue.MaxPlanLength));
                }
                _maxPlanLength = value;
            }
        }

        /// <summary>
        /// Gets the collection of search algorithms that will be used when looking
        /// for a plan.
        /// </summary>
        public XmlPlannerSearchAlgorithmSequence SearchAlgorithms
        {
            get
            {
                return _searchAlgorithms;
            }
        }

        /// <summary>
        /// Gets or sets whether a custom root type must be used, instead of the
        /// types defined in the domain definition or not.
        /// </summary>
        public bool RootTypeEnabled
        {
            get
            {
                return _translator.RootTypeEnabled;
            }
            set
            {
                _translator.RootTypeEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom root type.
        /// </summary>
        public string RootType
        {
            get
            {
                return _translator.RootTypeId;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", _resources.NullType);
                }
                if (value.Length == 0)
                {
                    throw new ArgumentException(_resources.EmptyType, "value");
                }
                try
                {
                    _translator.RootTypeId = value;
                }
                catch (ArgumentNullException)
                {
                    throw new ArgumentNullException("value", _resources.NullType);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether inequality predicates must be created for
        /// each pair of different objects or not.
        /// </summary>
        public bool InequalitiesEnabled
        {
            get
            {
                return _translator.InequalityPredicatesEnabled;
            }
            set
            {
                _translator.InequalityPredicatesEnabled = value;
            }
        }

        /// <summary>
        /// Gets the collection of inequality predicates that correspond
        /// to pairs of unequal objects.
        /// </summary>
        public XmlPlannerInequalitySet Inequalities
        {
            get
            {
                return _inequalities;
            }
        }

        internal bool DomainAndProblemPathsAreEqual
        {
            get
            {
                return _domainPath.Equals(_problemPath, StringComparison.CurrentCultureIgnoreCase);
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the XmlPlanner class.
        /// </summary>
        public XmlPlanner()
        {
            _state = XmlPlannerState.Stopped;

            _resources = new Resources();

            _domainPath = XmlPlannerDefaultValue.DomainPath;
            _problemPath = XmlPlannerDefaultValue.ProblemPath;

            _outputPath = XmlPlannerDefaultValue.OutputPath;
            _outputEncodingSource = XmlPlannerOutputEncodingSource.Problem;
            _outputEncoding = XmlPlannerDefaultValue.OutputEncoding;
            _overwriteOutput = XmlPlannerDefaultValue.OverwriteOutput;

            _maxTime = XmlPlannerDefaultValue.MaxTime;
            _maxPlanLength = XmlPlannerDefaultValue.MaxPlanLength;

            _searchAlgorithms = new XmlPlannerSearchAlgorithmSequence(XmlPlannerDefaultValue.SearchAlgorithm);

            _parser = new XmlParser();
            _parser.AutoCloseStreams = true;
            _translator = new Translator<string, string, string, string, string, string, string>(_parser);
            _translator.InequalityPredicatesEnabled = XmlPlannerDefaultValue.InequalitiesEnabled;
            _translator.RootTypeEnabled = XmlPlannerDefaultValue.RootTypeEnabled;
            _translator.RootTypeId = XmlPlannerDefaultValue.RootType;

            _inequalities = new XmlPlannerInequalitySet(_resources, Translator.InequalityPredicates);
        }
        #endregion

        #region Private Methods

        private void SetState(XmlPlannerState state, XmlPlannerMessageCollection messages)
        {
            XmlPlannerState oldState = _state;
            _state = state;

            TimeSpan duration = DateTime.Now.Subtract(_startTime);
            _startTime = DateTime.Now;

            if (_stateChanged != null)
            {
                _stateChanged(this, new XmlPlannerStateChangedEventArgs(oldState, state, duration, messages));
            }
        }
        #endregion
        #region Internal Methods

        internal void SetNextState(XmlPlannerMessageCollection messages)
        {
            switch (_state)
            {
                case XmlPlannerState.Stopped:
                    SetState(XmlPlannerState.Starting, messages);
                    break;

                case XmlPlannerState.Starting:
                    SetState(XmlPlannerState.SettingUpTranslator, messages);
                    break;

                case XmlPlannerState.SettingUpTranslator:
                    SetState(XmlPlannerState.Translating, messages);
                    break;

                case XmlPlannerState.Translating:
                    SetState(XmlPlannerState.SettingUpSearcher, messages);
                    break;

                case XmlPlannerState.SettingUpSearcher:
                    SetState(XmlPlannerState.Searching, messages);
                    break;

                case XmlPlannerState.Searching:
                    SetState(XmlPlannerState.SettingUpOutputWriter, messages);
                    break;

                case XmlPlannerState.SettingUpOutputWriter:
                    SetState(XmlPlannerState.WritingOutput, messages);
                    break;

                case XmlPlannerState.WritingOutput:
                    SetState(XmlPlannerState.Stopped, messages);
                    break;
            }
        }

        private void SetStopped(XmlPlannerMessageCollection messages)
        {
            if (_state != XmlPlannerState.Stopped)
            {
                SetState(XmlPlannerState.Stopped, messages);
            }
        }

        internal void NotifySelectedSearchAlgorithm(XmlPlannerSearchAlgorithm algorithm)
        {
            if (_searchAlgorithmSelected != null)
            {
                _searchAlgorithmSelected(this, new XmlPlannerSearchAlgorithmSelectedEventArgs(algorithm));
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Cancels the planning operation.
        /// </summary>
        public void Cancel()
        {
            _canceled = true;
        }

        /// <summary>
        /// Runs the planning operation.
        /// </summary>
        /// <exception cref="XmlPlanNotFoundException">
        /// the planning operation did not find a solution.
        /// </exception>
        public void Plan()
        {
            _canceled = false;
            _startTime = DateTime.Now;

            XmlPlannerMessageManager messageManager = new XmlPlannerMessageManager(this);
            XmlPlannerMessageCollection messages = messageManager.Collection;

            SetNextState(messages);

            XmlPlannerFileManager fileManager = new XmlPlannerFileManager(_resources, messageManager);

            XmlPlannerTranslator translator = new XmlPlannerTranslator(this, fileManager, messageManager);
            XmlPlannerSearcher searcher = new XmlPlannerSearcher(this, translator, messageManager);
            XmlPlannerOutputWriter writer = new XmlPlannerOutputWriter(this, fileManager, translator, searcher, messageManager);

            SetNextState(messages);
            bool ok =
            (
                translator.Translate() &&
                searcher.Search() &&
                writer.Write()
            );
            SetStopped(messages);

            if (!ok)
            {
                throw new XmlPlanNotFoundException(_resources.NoPlanFound, messageManager.Collection);
            }
        }

        /// <summary>
        /// Gets a Stream that contains the XML Schema for the input files.
        /// </summary>
        public static Stream GetInputSchema()
        {
            return XmlParser.GetInputSchema();
        }

        /// <summary>
        /// Gets a Stream that contains the XML Schema for the output file.
        /// </summary>
        public static Stream GetOutputSchema()
        {
            return Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream(typeof(XmlPlanner), "Output.xsd");
        }

        /// <summary>
        /// Gets a Stream that contains the text of the license.
        /// </summary>
        public static Stream GetLicense()
        {
            return Assembly.GetExecutingAssembly().
                   GetManifestResourceStream(typeof(XmlPlanner), "License.txt");
        }

        #endregion

    }
}
