namespace Peltetra.Translation {
    using System;
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [Serializable]
    internal sealed class Resources {
        
        private readonly global::System.Resources.ResourceManager _resources;

        internal Resources() {
            _resources = new global::System.Resources.ResourceManager(this.GetType());
        }

        private static global::System.Globalization.CultureInfo Culture {
            get {
                return global::System.Globalization.CultureInfo.CurrentUICulture;
            }
        }

        internal string PredicateNotFound {
            get {
                return _resources.GetString("PredicateNotFound", Culture);
            }
        }
        
        internal string PredicateAlreadyAdded {
            get {
                return _resources.GetString("PredicateAlreadyAdded", Culture);
            }
        }

        internal string InvalidArgumentCount {
            get {
                return _resources.GetString("InvalidArgumentCount", Culture);
            }
        }

        internal string NullArguments {
            get {
                return _resources.GetString("NullArguments", Culture);
            }
        }

        internal string IncoherentArgumentCount {
            get {
                return _resources.GetString("IncoherentArgumentCount", Culture);
            }
        }

        internal string UnknownIdentifier {
            get {
                return _resources.GetString("UnknownIdentifier", Culture);
            }
        }

        internal string UnexpectedError {
            get {
                return _resources.GetString("UnexpectedError", Culture);
            }
        }

        internal string GenerationErrorsFound {
            get {
                return _resources.GetString("GenerationErrorsFound", Culture);
            }
        }

        private string GetMessage(string name, params object[] arguments) {
            var culture = Culture;
            return String.Format(culture, _resources.GetString(name, culture), arguments);
        }
        
        internal string GetUnknownArgument(int position) {
            return GetMessage("UnknownArgument", position);
        }

        internal string GetArgumentTypeMismatch(int position) {
            return GetMessage("ArgumentTypeMismatch", position);
        }
        
        internal string GetUnknownSignature(SignatureType type) {
            return GetMessage("Unknown" + type, type);
        }
    }
}
