/*
 * Thrown by ServiceContainer.GetService when nothing is registered under the requested contract
 * type. Message returns a private field: the parameterless constructor fills it with fixed text,
 * and the other with the caller's string, which ServiceContainer formats as "Service {type name}
 * is not available".
 */
using System;
using System.Runtime.Serialization;
namespace Framework.Types
{
    [Serializable]
    public class ServiceNotAvailableException : Exception
    {
        private string _message = null;
        public override string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServiceNotAvailableException()
        {
            _message = "Service is not available.";
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Custom exception message.</param>
        public ServiceNotAvailableException(string message)
        {
            _message = message;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
