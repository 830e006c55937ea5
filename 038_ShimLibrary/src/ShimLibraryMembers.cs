using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;

namespace ShimLibrary
{
    /// <summary>Result of an engine call: 0 means the item is valid, anything else ends the enumeration.</summary>
    [Serializable]
    public struct ShimError
    {
        public int m_errorCode;
    }

    public enum MessageContentType
    {
        HtmlTextContent,
        RtfTextContent,
        PlainTextContent
    }

    /// <summary>The body of a message or the bytes of an attachment.</summary>
    [Serializable]
    public class MessageContent
    {
        public byte[] ByteArray;
        public MessageContentType ContentType;
    }

    public partial class ManagedAttachment
    {
        public unsafe ManagedAttachment()
        {
            m_Impl = Module1.NewAttachment();
        }

        public unsafe MessageContent Content
        {
            get { return new MessageContent { ByteArray = Module1.AttachmentContent(m_Impl), ContentType = MessageContentType.PlainTextContent }; }
        }
    }

    public partial class ManagedMailMessage
    {
        public unsafe ManagedMailMessage()
        {
            m_Impl = Module1.NewMailMessage();
        }

        public unsafe string ReceivedTime { get { return Module1.MessageTime(m_Impl, "received"); } }
        public unsafe string DeletedTime { get { return Module1.MessageTime(m_Impl, "deleted"); } }

        public unsafe MessageContent Content
        {
            get { return new MessageContent { ByteArray = Module1.MessageBody(m_Impl), ContentType = MessageContentType.HtmlTextContent }; }
        }

        /// <summary>Writes the message to a file; 0 on success.</summary>
        public unsafe int RestoreMessage(string file)
        {
            return Module1.RestoreMessage(m_Impl, file);
        }
    }

    public partial class ManagedFolder
    {
        public unsafe ManagedFolder()
        {
            m_Impl = Module1.NewFolder();
        }

        /// <summary>Copies the folder's messages into the .pst, setting progress once per message; 0 on success.</summary>
        public unsafe int RestoreFolder(string pst, SafeWaitHandle progress, bool showDeleted)
        {
            return Module1.RestoreFolder(m_Impl, pst, progress.DangerousGetHandle(), showDeleted);
        }

        public unsafe int RestoreFolder(string pst, bool showDeleted)
        {
            return Module1.RestoreFolder(m_Impl, pst, IntPtr.Zero, showDeleted);
        }
    }

    public partial class ManagedMailbox
    {
        public unsafe ManagedMailbox()
        {
            m_Impl = Module1.NewMailbox();
        }

        public unsafe string LastLogonTime { get { return Module1.MailboxTime(m_Impl, "lastLogon"); } }
        public unsafe string LastLogoffTime { get { return Module1.MailboxTime(m_Impl, "lastLogoff"); } }

        /// <summary>Copies the mailbox into the .pst, setting progress once per message; 0 on success.</summary>
        public unsafe int RestoreMailbox(string pst, SafeWaitHandle progress, bool showDeleted)
        {
            return Module1.RestoreMailbox(m_Impl, pst, progress.DangerousGetHandle(), showDeleted);
        }

        public unsafe int RestoreMailbox(string pst, bool showDeleted)
        {
            return Module1.RestoreMailbox(m_Impl, pst, IntPtr.Zero, showDeleted);
        }
    }

    public partial class EdbEngine
    {
        public unsafe EdbEngine()
        {
            m_pMailBrowser = Module1.NewMailBrowser();
        }

        /// <summary>
        /// Opens the database for browsing: 0 on success, -2 when the stream file is missing, any
        /// other value when the database cannot be opened.
        /// </summary>
        public unsafe int RepairStorageGroup(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, int exchangeMailType)
        {
            return Module1.OpenStore(m_pMailBrowser, edbFilePath, stmFilename);
        }
    }

    /// <summary>The engine as the ShimService process serves it to the restore UI.</summary>
    public class Remote_EdbEngine : EdbEngine
    {
    }

    public class Win32FileAccessException : Exception
    {
        public Win32FileAccessException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class NativeFileAccess
    {
        /// <summary>Gives the logged-on user full control of the file.</summary>
        public void AddLoginUserToFileACList(string fileName)
        {
            try
            {
                FileSecurity security = File.GetAccessControl(fileName);
                security.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(fileName, security);
            }
            catch (Exception e)
            {
                throw new Win32FileAccessException(e.Message, e);
            }
        }
    }
}
