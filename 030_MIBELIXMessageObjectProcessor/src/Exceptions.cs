using System;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// Custom exception used to indicate that no more drive letters are available for use.
    /// </summary>
    public class OutOfDrivesException : ApplicationException
    {
        public OutOfDrivesException(string message) : base(message) { }
        public OutOfDrivesException(string message, System.Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Custom exception used to indicate that a mount or dismount operation failed.
    /// </summary>
    public class MountException : ApplicationException
    {
        public MountException(string message) : base(message) { }
        public MountException(string message, System.Exception innerException) : base(message, innerException) { }
    }


    public class PathMappingException : ApplicationException
    {
        /// <summary>
        /// The volume is stored in Data under "volume" rather than in the message.
        /// </summary>
        public PathMappingException(string volume)
            
        {
            this.Data.Add("volume", volume);
        }
    }

    /// <summary>
    /// Custom exception used to indicate that the file system of a recovery point is not supported.
    /// </summary>
    public class FileSystemNotSupportedException : Exception
    {
        /// <summary>
        /// HRESULT returned by a mount when the image's file system is not supported.
        /// </summary>
        public const uint ERROR_HRESULT_REFS_FILESYSTEM_NOT_SUPPORTED = 3918463034u;

        public uint ErrorCode
        {
            get;
            private set;
        }

        public MountError MountErrorInfo
        {
            get;
            private set;
        }

        public FileSystemNotSupportedException(uint errorCode) : this(errorCode, string.Empty) { }

        public FileSystemNotSupportedException(uint errorCode, string message) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// mountError.MountErrorCode is read by the chained constructor first, so a null argument
        /// throws NullReferenceException before this check.
        /// </summary>
        public FileSystemNotSupportedException(MountError mountError) : this(mountError.MountErrorCode, string.Empty)
        {
            if (mountError == null)
            {
                throw new ArgumentNullException("mountError");
            }
            this.MountErrorInfo = mountError;
        }
    }
}
