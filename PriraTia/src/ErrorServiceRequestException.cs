/*
 * Defines an exception type that only forwards the standard message, inner-exception and
 * serialization constructors to Exception and adds no data of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace PriraTia
{
    [Serializable]
    public class ErrorServiceRequestException: Exception
    {
        public ErrorServiceRequestException()
        {
        }

        public ErrorServiceRequestException(string message): base(message)
        {
        }

        public ErrorServiceRequestException(string message, Exception inner): base(message, inner)
        {
        }

        /// <summary>
        /// Used when a serialized instance is rebuilt.
        /// </summary>
        protected ErrorServiceRequestException(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }
    }
}
