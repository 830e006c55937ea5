/*
 * A serializable exception type that adds no fields or behaviour of its own; every constructor
 * hands its arguments unchanged to the matching Exception base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ProtectionServiceHelper
{
  [Serializable]
  public class PolicyNotFoundException : Exception
  {
    public PolicyNotFoundException()
        : base()
    {
    }

    /// <summary>
    /// Used by binary deserialization to rebuild the message and inner exception from stored data.
    /// </summary>
    protected PolicyNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
        : base(serializationInfo, streamingContext)
    {
    }

    public PolicyNotFoundException(String errorMessage)
     : base(errorMessage)
    {
    }

    public PolicyNotFoundException(string errorMessage, Exception innerException)
     : base(errorMessage, innerException)
    {
    }
  }
}
