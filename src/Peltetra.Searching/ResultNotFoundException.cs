/*
 * Defines the exception for a search that finds nothing; every constructor hands a message and an
 * optional cause to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Peltetra.Searching
{
    [Serializable]
    [CLSCompliant(true)]
    public class ResultNotFoundException : Exception
    {
        #region Constructor

        /// <summary>
        /// Chains with a null cause, so it gets the default message below.
        /// </summary>
        public ResultNotFoundException()
            : this((Exception)null)
        {
        }

        public ResultNotFoundException(string message)
            : base(message, null)
        {
        }

        public ResultNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Builds a new Resources instance each time to read the NoResultFound text.
        /// </summary>
        public ResultNotFoundException(Exception innerException)
            : base(new Resources().NoResultFound, innerException)
        {
        }

        //This constructor is needed for serialization.
        protected ResultNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructor
    }
}
