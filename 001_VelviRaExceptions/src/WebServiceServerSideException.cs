/*
 * An exception type built with a message, optionally wrapping the exception that caused it.
 */
using System;

namespace VelviRa.Exceptions
{
    public class WebServiceServerSideException : System.Exception
    {
        /// <summary>
        /// Only derived classes can create an instance without a message.
        /// </summary>
        protected WebServiceServerSideException()
        {
        }

        public WebServiceServerSideException(string message) : base(message)
        {
        }

        public WebServiceServerSideException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
