/*
 * Thrown by EventAggregator.GetEvent when no event is registered for the requested handler type,
 * with text such as "Event Framework.Types.ClosingEventHandler is not available". Message returns
 * a field that one of the two constructors sets, not the text held by the base Exception.
 */
using System;
using System.Runtime.Serialization;
namespace Framework.Types
{
    [Serializable]
    public class EventNotAvailableException : Exception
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
        public EventNotAvailableException()
        {
            _message = "Event is not available.";
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Custom exception message.</param>
        public EventNotAvailableException(string message)
        {
            _message = message;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
