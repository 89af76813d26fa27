/*
 * Writes the found plan to the output file. Write checks for cancellation, opens the output
 * through the file manager, and rebuilds the action ids from the search result state. It decodes
 * each id into an action instance with the translator's action decoder and writes the actions
 * through an XmlPlanWriter in the chosen encoding. The planner is advanced to its next state
 * before and after writing, and cancellation is checked again afterwards, so a cancel during
 * writing yields false.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Peltetra.Core;
using Peltetra.Representation;
using Peltetra.Translation;

namespace Peltetra.Planning.Xml
{
    internal sealed class XmlPlannerOutputWriter
    {
        private readonly XmlPlanner _planner;
        private readonly XmlPlannerFileManager _fileManager;
        private readonly XmlPlannerTranslator _translator;
        private readonly XmlPlannerSearcher _searcher;
        private readonly XmlPlannerMessageManager _messages;

        internal XmlPlannerOutputWriter(
            XmlPlanner planner,
            XmlPlannerFileManager fileManager,
            XmlPlannerTranslator translator,
            XmlPlannerSearcher searcher,
            XmlPlannerMessageManager messages)
        {
            _planner = planner;
            _fileManager = fileManager;
            _translator = translator;
            _searcher = searcher;
            _messages = messages;
        }

        /// <summary>
        /// Walks the parent chain from the final state, taking each state's applied action. With a
        /// plan length of 3, the final state's action lands at index 2, its parent's at index 1 and
        /// the grandparent's at index 0, so the array runs from first to last action. A length of 0
        /// gives an empty array.
        /// </summary>
        private static int[] GetPlan(State resultState)
        {
            int length = resultState.PlanLength;
            int[] result = new int[length];

            //inserting the plan in reverse order here
            State tempState = resultState;
            for (int i = length - 1; i >= 0; i--)
            {
                result[i] = tempState.AppliedAction.Id;
                tempState = tempState.Parent;
            }
            return result;
        }

        /// <summary>
        /// Reads only the first node to learn the file's encoding. A malformed start is swallowed
        /// and leaves the result null.
        /// </summary>
        private static Encoding GetEncoding(string filePath)
        {
            Encoding result = null;

            Stream stream = File.OpenRead(filePath);
            XmlTextReader textReader = new XmlTextReader(stream);
            // Ignoring DTDs lets a file with a DOCTYPE be read instead of throwing at the first
            // node.
            textReader.DtdProcessing = DtdProcessing.Ignore;
            try
            {
                textReader.Read();
                result = textReader.Encoding;
            }
            catch (XmlException)
            {
            }
            stream.Close();

            return result;
        }

        /// <summary>
        /// Takes the encoding from the domain file, the problem file or the configured value, and
        /// uses UTF-8 whenever that yields null.
        /// </summary>
        private Encoding GetOutputEncoding()
        {
            Encoding result = null;

            switch (_planner.OutputEncodingSource)
            {
                case XmlPlannerOutputEncodingSource.Domain:
                    result = GetEncoding(_planner.DomainPath);
                    break;

                case XmlPlannerOutputEncodingSource.Problem:
                    result = GetEncoding(_planner.ProblemPath);
                    break;

                case XmlPlannerOutputEncodingSource.Configuration:
                    result = _planner.OutputEncoding;
                    break;
            }

            if (result == null)
            {
                result = System.Text.Encoding.UTF8;
            }

            return result;
        }

        internal Boolean Write()
        {
            Boolean written = !_planner.Canceled;
            if (written)
            {
                using Stream outputStream = _fileManager.OpenWrite(
                    _planner.OutputPath,
                    _planner.OverwriteOutput);
                // A null stream from the file manager is treated as a failure, and nothing is
                // written.
                written = (outputStream != null) && !_planner.Canceled;
                if (written)
                {
                    int[] plan = GetPlan(_searcher.Result);
                    InstanceDecoder<string, string> actionDecoder =
                        _translator.Result.ActionDecoder;
                    Peltetra.Representation.IInstance<string,string> action;
                    XmlPlannerMessageCollection currentMessages =
                        _messages.Collection;
                    _planner.SetNextState(currentMessages);

                    XmlPlanWriter writer = new XmlPlanWriter(
                        outputStream,
                        GetOutputEncoding());
                    foreach (int actionId in plan)
                    {
                        action = actionDecoder.GetInstance(actionId);
                        writer.Write(action);
                    }
                    writer.Close();

                    _planner.SetNextState(currentMessages);
                    written = !_planner.Canceled;
                }
                else
                {
                    if (outputStream != null)
                    {
                        outputStream.Close();
                    }
                }
            }

            return written;
        }
    }
}
