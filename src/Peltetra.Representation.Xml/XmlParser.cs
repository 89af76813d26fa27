using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Peltetra.Representation.Xml
{
    /// <summary>
    /// Represents a parser specialized in parsing XML files encoding knowledge.
    /// </summary>
    [CLSCompliant(true)]
    public sealed class XmlParser : IKnowledgeProvider<string, string, string, string, string, string, string>
    {
        /// <summary>
        /// This field contains the default value for the <see cref="XmlParser.AutoCloseDomainStream"/> auto-close policies.
        /// </summary>
        public const Boolean DefaultAutoCloseDomainStream = true;
        /// <summary>
        /// This field contains the default value for the <see cref="XmlParser.AutoCloseProblemStream"/> auto-close policies.
        /// </summary>
        public const Boolean DefaultAutoCloseProblemStream = true;
        /// <summary>
        /// This field contains the default value for the <see cref="XmlParser.AutoCloseDomainStream"/> and <see cref="XmlParser.AutoCloseProblemStream"/> auto-close policies.
        /// </summary>
        public const Boolean DefaultAutoCloseStreams = true;
        /// <summary>
        /// This field contains the default value for the domain ensurance policy, i.e. the default value for <see cref="XmlParser.EnsureDomain"/>.
        /// </summary>
        public const Boolean DefaultEnsureDomain = true;
        /// <summary>
        /// This field contains the default value for the problem ensurance policy, i.e. the default value for <see cref="XmlParser.EnsureProblem"/>.
        /// </summary>
        public const Boolean DefaultEnsureProblem = true;

        private readonly Resources _resources;
        private Stream _domainStream;
        private Boolean _autoCloseDomainStream;
        private Stream _problemStream;
        private Boolean _autoCloseProblemStream;
        private readonly XmlSerializer _serializer;
        private XmlErrorInfoCollection _errors;
        private Boolean _ensureDomain;
        private Boolean _ensureProblem;

        /// <summary>
        /// Creates a new instance of the <see cref="XmlParser"/> class.
        /// </summary>
        public XmlParser()
        {
            this._resources = new Resources();
            this._autoCloseDomainStream = DefaultAutoCloseDomainStream;
            this._autoCloseProblemStream = DefaultAutoCloseProblemStream;
            this._serializer = new XmlSerializer(typeof(Internal.InternalDefinition));
            this._ensureDomain = DefaultEnsureDomain;
            this._ensureProblem = DefaultEnsureProblem;
        }
        /// <summary>
        /// Gets or sets the stream containing the domain definition.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <see langword="null"/>.</exception>
        public Stream DomainStream
        {
            get
            {
                return this._domainStream;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this._domainStream = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the domain stream is closed automatically once the parser has finished its job.
        /// </summary>
        /// <returns><see langword="True"/> if the parser internally closes the domain stream; otherwise <see langword="false"/>.</returns>
        public Boolean AutoCloseDomainStream
        {
            get
            {
                return this._autoCloseDomainStream;
            }
            set
            {
                this._autoCloseDomainStream = value;
            }
        }
        /// <summary>
        /// Gets or sets the stream containing the problem definition.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <see langword="null"/>.</exception>
        public Stream ProblemStream
        {
            get
            {
                return this._problemStream;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this._problemStream = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the problem stream is closed automatically once the parser has finished its job.
        /// </summary>
        /// <returns><see langword="True"/> if the parser internally closes the problem stream; otherwise <see langword="false"/>.</returns>
        public Boolean AutoCloseProblemStream
        {
            get
            {
                return this._autoCloseProblemStream;
            }
            set
            {
                this._autoCloseProblemStream = value;
            }
        }
        /// <summary>
        /// Gets or sets both the <see cref="XmlParser.AutoCloseDomainStream"/> and <see cref="XmlParser.AutoCloseProblemStream"/> auto-close policies at once.
        /// </summary>
        /// <returns><see langword="true"/> if both <see cref="XmlParser.AutoCloseDomainStream"/> and <see cref="XmlParser.AutoCloseProblemStream"/> are <see langword="true"/>; otherwise <see langword="false"/>.</returns>
        /// <seealso cref="XmlParser.AutoCloseDomainStream"/>
        /// <seealso cref="XmlParser.AutoCloseProblemStream"/>
        public Boolean AutoCloseStreams
        {
            get
            {
                return this._autoCloseDomainStream && this._autoCloseProblemStream;
            }
            set
            {
                this._autoCloseDomainStream = value;
                this._autoCloseProblemStream = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the parse process fails if no domain definition is found.
        /// </summary>
        /// <returns><see langword="true"/> if a missing domain definition makes the parse process fail; otherwise <see langword="false"/>.</returns>
        public Boolean EnsureDomain
        {
            get
            {
                return this._ensureDomain;
            }
            set
            {
                this._ensureDomain = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the parse process fails if no problem definition is found.
        /// </summary>
        /// <returns><see langword="true"/> if a missing problem definition makes the parse process fail; otherwise <see langword="false"/>.</returns>
        public Boolean EnsureProblem
        {
            get
            {
                return this._ensureProblem;
            }
            set
            {
                this._ensureProblem = value;
            }
        }

        /// <summary>
        /// Gets a stream containing the input schema.
        /// </summary>
        /// <returns>A stream containing the input schema.</returns>
        public static Stream GetInputSchema()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(XmlParser), "Input.xsd");
        }

        private static String RemoveLineInfo(String message)
        {
            String ret = message;
            var s = message.Split('.');
            var length = s.Length;
            if (length > 1)
            {
                var line = s[length - 1];
                var sb = new StringBuilder(message.Length - line.Length - 1);
                for (var i = 0; i < length - 2; i++)
                {
                    sb.Append(s[i]);
                    sb.Append('.');
                }
                ret = sb.ToString();
            }
            return ret;
        }

        private void ManageException(Stream stream, InvalidOperationException exception)
        {
            var innerXmlException = exception.InnerException as System.Xml.XmlException;
            if (innerXmlException != null)
            {
                var line = innerXmlException.LineNumber;
                var position = innerXmlException.LinePosition;
                var message = RemoveLineInfo(innerXmlException.Message);
                this._errors.Add(stream, line, position, message);
                return;
            }
            var innerSchemaException = exception.InnerException as XmlSchemaValidationException;
            if (innerSchemaException != null)
            {
                var message = innerSchemaException.Message;
                this._errors.Add(stream, innerSchemaException.LineNumber, innerSchemaException.LinePosition, message);
                return;
            }
            this.CloseStreams();
            throw new RepresentationException(exception);
        }

        private Internal.InternalDefinition ReadDefinition(Stream stream)
        {
            var xmlSettings = new System.Xml.XmlReaderSettings();
            xmlSettings.ValidationType = System.Xml.ValidationType.Schema;
            xmlSettings.Schemas.Add(null, new System.Xml.XmlTextReader(GetInputSchema()));
            var textReader = new System.Xml.XmlTextReader(stream);
            textReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            textReader.XmlResolver = null;
            var xmlReader = System.Xml.XmlReader.Create(textReader, xmlSettings);
            Internal.InternalDefinition ret = null;
            try
            {
                ret = this._serializer.Deserialize(xmlReader) as Internal.InternalDefinition;
            }
            catch (InvalidOperationException e)
            {
                this.ManageException(stream, e);
            }
            catch (Exception e)
            {
                this.CloseStreams();
                throw new RepresentationException(e);
            }
            return ret;
        }

        private void CloseStreams()
        {
            if (this._autoCloseDomainStream)
            {
                this._domainStream.Close();
            }
            if (!Object.ReferenceEquals(this._problemStream, this._domainStream) && this._autoCloseProblemStream)
            {
                this._problemStream.Close();
            }
        }

        private XmlErrorInfoCollection DisposeErrors()
        {
            var ret = this._errors;
            this._errors = null;
            return ret;
        }

        /// <summary>
        /// Provides the set of knowledge managed by the current XML parser.
        /// </summary>
        /// <returns>The knowledge read from the domain and problem streams.</returns>
        /// <exception cref="XmlDomainStreamNotSetException">No domain stream has been set, i.e. <see cref="XmlParser.DomainStream"/> is <see langword="null"/>.</exception>
        /// <exception cref="XmlProblemStreamNotSetException">No problem stream has been set, i.e. <see cref="XmlParser.ProblemStream"/> is <see langword="null"/>.</exception>
        /// <exception cref="XmlErrorsFoundException">Some error defined by the schema has been found.</exception>
        /// <exception cref="XmlDomainNotFoundException">No domain has been found although <see cref="XmlParser.EnsureDomain"/> was <see langword="true"/>.</exception>
        /// <exception cref="XmlProblemNotFoundException">No problem has been found although <see cref="XmlParser.EnsureProblem"/> was <see langword="true"/>.</exception>
        /// <exception cref="XmlDomainMismatchException">The value of the 'domain' attribute declared in the problem did not match with the name of the definition parsed previously.</exception>
        /// <exception cref="RepresentationException">An unknown exception has been thrown.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public IKnowledge<string, string, string, string, string, string, string> GetKnowledge()
        {
            if (this._domainStream == null)
            {
                throw new XmlDomainStreamNotSetException(this._resources.NoDomainStreamSet);
            }
            if (this._problemStream == null)
            {
                throw new XmlProblemStreamNotSetException(this._resources.NoProblemStreamSet);
            }
            this._errors = new XmlErrorInfoCollection();
            var domain = this.ReadDefinition(this._domainStream);
            var problem = domain;
            if (!Object.ReferenceEquals(this._problemStream, this._domainStream))
            {
                problem = this.ReadDefinition(this._problemStream);
            }
            this.CloseStreams();
            if (this._errors.Count > 0)
            {
                throw new XmlErrorsFoundException(this._resources.ParsingErrorsFound, this.DisposeErrors());
            }
            this.DisposeErrors();
            var internalDomain = domain.Domain;
            if (internalDomain == null && this._ensureDomain)
            {
                throw new XmlDomainNotFoundException(this._resources.NoDomainFound);
            }
            var internalProblem = problem.Problem;
            if (internalProblem == null && this._ensureProblem)
            {
                throw new XmlProblemNotFoundException(this._resources.NoProblemFound);
            }
            if (internalDomain != null && internalProblem != null)
            {
                if (!internalProblem.Domain.Equals(internalDomain.Name))
                {
                    throw new XmlDomainMismatchException(this._resources.DomainMismatchFound);
                }
            }
            return new XmlKnowledge(new XmlDomain(internalDomain), new XmlProblem(internalProblem));
        }
    }
}
