/*
 * A serializable exception type with no extra state; each constructor only forwards its message,
 * inner exception or serialization data to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace ProtectionServiceHelper
{
  [Serializable]
  public class VolumeNotFoundException : Exception
  {
    public VolumeNotFoundException()
        : base()
    {
    }

    /// <summary>
    /// The protected signature lets the serialization runtime and subclasses restore base exception
    /// data.
    /// </summary>
    protected VolumeNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
        : base(serializationInfo, streamingContext)
    {
    }

    public VolumeNotFoundException(String errorMessage)
     : base(errorMessage)
    {
    }

    public VolumeNotFoundException(string errorMessage, Exception innerException)
     : base(errorMessage, innerException)
    {
    }
  }
}
