/*
 * An Exception built only from a message and the error it wraps.
 */
using System;

namespace CfgAssistant.CALDEVIK
{
    public class AppException : Exception
    {
        public AppException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
