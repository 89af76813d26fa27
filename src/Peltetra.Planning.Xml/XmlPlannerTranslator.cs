/*
 * Prepares and runs translation of the domain and problem XML. OpenFiles opens both inputs through
 * the file manager, reusing one stream when the paths match, and hands them to the planner's
 * parser. Translate then runs the planner's translator, keeps its result for the searcher and
 * feeds every diagnostic into the message manager. Known failures become messages and a false
 * result, while representation errors and generation failures with an inner exception are
 * rethrown.
 */
using System;
using System.IO;
using System.Xml;
using Peltetra.Representation.Xml;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    internal sealed class XmlPlannerTranslator
    {
        private readonly XmlPlanner _planner;
        private readonly XmlPlannerFileManager _fileManager;
        private readonly XmlPlannerMessageManager _messages;
        private Stream _domainStream;
        private Stream _problemStream;
        private TranslationResult<
            string, string, string, string, string, string, string> _result;

        internal XmlPlannerTranslator(
            XmlPlanner planner,
            XmlPlannerFileManager fileManager,
            XmlPlannerMessageManager messages)
        {
            _planner = planner;
            _fileManager = fileManager;
            _messages = messages;
        }

        public TranslationResult<
            string, string, string, string, string, string, string> Result
        {
            get
            {
                return _result;
            }
        }

        private Boolean OpenFiles()
        {
            Boolean opened = !_planner.Canceled;
            if (opened)
            {
                string domainPath = _planner.DomainPath;
                string problemPath = _planner.ProblemPath;
                _domainStream = _fileManager.OpenRead(domainPath);
                // DO NOT load the stream again. Faster this way.
                if (_planner.DomainAndProblemPathsAreEqual)
                {
                    _problemStream = _domainStream;
                }
                else
                {
                    _problemStream = _fileManager.OpenRead(problemPath);
                }
                // A null stream from either open counts as failure, as does a cancel raised while
                // opening.
                opened = (_domainStream != null) &&
                    (_problemStream != null) && !_planner.Canceled;
                if (opened)
                {
                    XmlParser parser = _planner.Parser;
                    parser.DomainStream = _domainStream;
                    parser.ProblemStream = _problemStream;
                }
            }
            return opened;
        }

        internal Boolean Translate()
        {
            // OpenFiles runs first; if it fails, no state change is made and nothing is
            // translated.
            Boolean translated = OpenFiles() && !_planner.Canceled;
            if (translated)
            {
                translated = false;
                XmlPlannerMessageCollection currentMessages =
                    _messages.Collection;
                _planner.SetNextState(currentMessages);
                try
                {
                    _result = _planner.Translator.Translate();
                    // Even a successful translation can carry warnings and errors, which are added
                    // with their file locations.
                    _messages.AddAll(_result.Messages);

                    _planner.SetNextState(currentMessages);
                    translated = !_planner.Canceled;
                }
                catch (GenerationException<string,string,string,string,string,string,string> e)
                {
                    _messages.AddAll(e.Messages);
                    _planner.SetNextState(currentMessages);
                    // Without an inner exception, the failure is fully described by its messages
                    // and the method returns false. With one, the exception propagates to the
                    // caller.
                    if (e.InnerException != null)
                    {
                        throw;
                    }
                }
                catch (XmlDomainNotFoundException)
                {
                    _planner.SetNextState(currentMessages);
                    _messages.AddError(_planner.Resources.GetNoDomainFound(
                        _planner.DomainPath));
                }
                catch (XmlProblemNotFoundException)
                {
                    _planner.SetNextState(currentMessages);
                    _messages.AddError(_planner.Resources.GetNoProblemFound(
                        _planner.ProblemPath));
                }
                catch (XmlDomainMismatchException)
                {
                    _planner.SetNextState(currentMessages);
                    _messages.AddError(_planner.Resources.DomainMismatch);
                }
                catch (XmlErrorsFoundException e)
                {
                    // Parser errors are mapped to files by stream, using the streams set in
                    // OpenFiles.
                    _messages.AddAll(e.Errors);
                    _planner.SetNextState(currentMessages);
                }
                catch (Peltetra.Representation.RepresentationException)
                {
                    _planner.SetNextState(currentMessages);
                    // SetNextState is called before rethrowing, as in the other handlers.
                    throw;
                }
            }
            return translated;
        }
    }
}
