/*
 * Walks forward through a command-line argument array with a single cursor. GetArgument peeks at
 * the current argument without moving, and ExtractArgument returns it and then advances. Callers
 * should test HasArguments first, because reading past the end throws InvalidOperationException.
 */
using System;

namespace Peltetra.Planning.Xml.Command {

    [Serializable]
    internal sealed class XmlPlannerCommandArgumentManager {

        /// <summary>
        /// The array is kept as passed; the manager only reads from it.
        /// </summary>
        private readonly string[] _arguments;

        private readonly int _argumentCount;

        /// <summary>
        /// Starts at 0, and only ExtractArgument moves it forward.
        /// </summary>
        private int _index;

        internal XmlPlannerCommandArgumentManager(string[] arguments) {
            _arguments = arguments;
            // The length is read once here, so the array must not be null.
            _argumentCount = arguments.Length;
        }

        internal bool HasArguments {
            get {
                return _index < _argumentCount;
            }
        }

        private void CheckArgumentCount() {
            if (_index >= _argumentCount) {
                throw new InvalidOperationException();
            }
        }
            
        internal string GetArgument() {
            CheckArgumentCount();
            return _arguments[_index];
        }

        internal string ExtractArgument() {
            CheckArgumentCount();
            return _arguments[_index++];
        }

    }

}
