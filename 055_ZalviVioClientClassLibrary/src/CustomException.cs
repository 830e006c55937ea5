/*
 * Defines three serializable exception types, RecordAlreadyExistException, RecordNotFoundException
 * and InvalidValueException. Each has the usual four constructors: none, message, message with
 * inner exception, and the protected serialization constructor. ComputerXmlDataStore.Add throws
 * RecordAlreadyExistException for a duplicate computer.
 */
using System;
using System.Runtime.Serialization;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// [Serializable] together with the protected SerializationInfo constructor lets the exception
    /// be serialized and rebuilt, for example when it crosses an application domain.
    /// </summary>
    [Serializable]
    public class RecordAlreadyExistException : Exception
    {
        public RecordAlreadyExistException()
        {
        }

        /// <summary>
        /// Used only by the runtime while deserializing; it hands the stored message and inner
        /// exception back to Exception.
        /// </summary>
        protected RecordAlreadyExistException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        public RecordAlreadyExistException(string errorMessage) : base(errorMessage)
        {
        }

        public RecordAlreadyExistException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }

    [Serializable]
    public class RecordNotFoundException : Exception
    {
        public RecordNotFoundException()
        {
        }

        protected RecordNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        public RecordNotFoundException(string errorMessage) : base(errorMessage)
        {
        }

        public RecordNotFoundException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }

    [Serializable]
    public class InvalidValueException : Exception
    {
        public InvalidValueException()
        {
        }

        protected InvalidValueException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        public InvalidValueException(string errorMessage) : base(errorMessage)
        {
        }

        public InvalidValueException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }
}
