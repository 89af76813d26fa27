/*
 * Runs the configured search algorithms in order until one finds a goal state, and keeps that
 * state as Result for the output writer. Each attempt reports the chosen algorithm to the planner
 * and builds it from the translator's result. An algorithm that throws ResultNotFoundException is
 * skipped, and cancellation is checked before every attempt. The planner is moved to its next
 * state before and after the loop.
 */
using System;
using Peltetra.Searching;
using Peltetra.Core;

namespace Peltetra.Planning.Xml
{
    internal sealed class XmlPlannerSearcher
    {
        private readonly XmlPlanner _planner;
        private readonly XmlPlannerTranslator _translator;
        private readonly XmlPlannerMessageManager _messages;
        private State _result;

        internal XmlPlannerSearcher(
            XmlPlanner planner,
            XmlPlannerTranslator translator,
            XmlPlannerMessageManager messages)
        {
            _planner = planner;
            _translator = translator;
            _messages = messages;
        }

        public State Result
        {
            get
            {
                return _result;
            }
        }

        private ISearchAlgorithm<State> SelectSearchAlgorithm(
            XmlPlannerSearchAlgorithm algorithm)
        {
            _planner.NotifySelectedSearchAlgorithm(algorithm);
            return algorithm.CreateSearchAlgorithm(
                _planner, _translator.Result);
        }

        internal Boolean Search()
        {
            Boolean found = !_planner.Canceled;
            if (found)
            {
                XmlPlannerMessageCollection currentMessages =
                    _messages.Collection;
                XmlPlannerSearchAlgorithmSequence searchAlgorithms =
                    _planner.SearchAlgorithms;
                ISearchAlgorithm<
                    State> searchAlgorithm;
                int i = 0, searchAlgorithmsCount = searchAlgorithms.Count;
                found = false;

                _planner.SetNextState(currentMessages);
                // Stops on cancel, on the first success, or after every algorithm has been tried.
                // With three algorithms where the first throws ResultNotFoundException, the
                // second's state becomes Result and the third never runs.
                while (!_planner.Canceled && !found && i < searchAlgorithmsCount)
                {
                    try
                    {
                        searchAlgorithm = SelectSearchAlgorithm(searchAlgorithms[i]);
                        _result = searchAlgorithm.Search();
                        found = true;
                    }
                    catch (ResultNotFoundException)
                    {
                        //do nothing
                    }
                    i++;
                }
                _planner.SetNextState(currentMessages);
            }

            return found;
        }
    }
}
