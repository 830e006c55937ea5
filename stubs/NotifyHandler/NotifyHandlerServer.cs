// Stand-in for the native NotifyHandler COM server (its coclasses cannot be created on Mono).
// 013_NotifyHandler.csproj compiles this file in place of 013's four ComImport handler classes, under
// the same names and class IDs. The email handler sends through the SMTP server its settings name,
// the log handler writes its file; the SNMP trap and system event handlers record what they would
// send, in a file in the temp folder.
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace NotifyHandler
{
    public abstract class NotifyHandlerServer : INotifyHandler
    {
        private readonly string m_name;

        protected NotifyHandlerServer(string name)
        {
            m_name = name;
        }

        public string Name { get { return m_name; } }

        public ePQ_NOTIFY_TYPE TypeFilter { get; set; } = ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR | ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING | ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO;

        public ePQ_NOTIFY_PRIORITY PriorityFilter { get; set; } = ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH | ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM | ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW;

        /// <summary>
        /// Passes a notice on when its type and priority are in the filters; a test notice always
        /// passes.
        /// </summary>
        public void Notify(string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, string Description, string Source, DateTime TimeStamp)
        {
            if ((Type & ePQ_NOTIFY_TYPE.NOTIFY_TYPE_TEST) != 0 || ((Type & TypeFilter) != 0 && (Priority & PriorityFilter) != 0))
            {
                Send(Application, Type, Priority, Code, Description, Source, TimeStamp);
            }
        }

        protected abstract void Send(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp);

        protected static string Line(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp)
        {
            return String.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", timeStamp, (int)type, (int)priority, code, application, source, description);
        }

        protected static void Record(string fileName, string line)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), fileName), line + Environment.NewLine);
        }
    }

    [Guid("DEA10B34-4AC8-4EF6-8D29-2EB23F552FC9")]
    public class NotifyLogClass : NotifyHandlerServer, INotifyLog, NotifyLog
    {
        private string m_filePath = String.Empty;

        public NotifyLogClass() : base("Log File") { }

        public string FileName { get; set; } = "Notifications.log";

        /// <summary>
        /// The folder that holds FileName, with or without a separator at its end. A full file path given
        /// here is split into folder and FileName.
        /// </summary>
        public string FilePath
        {
            get { return m_filePath; }
            set
            {
                if (Path.HasExtension(value))
                {
                    FileName = Path.GetFileName(value);
                    value = Path.GetDirectoryName(value) + Path.DirectorySeparatorChar;
                }
                m_filePath = value;
            }
        }

        public uint MaxSize { get; set; } = 1024;

        public ePQ_NOTIFY_PRIORITY INotifyHandler_PriorityFilter { get { return PriorityFilter; } set { PriorityFilter = value; } }

        public ePQ_NOTIFY_TYPE INotifyHandler_TypeFilter { get { return TypeFilter; } set { TypeFilter = value; } }

        /// <summary>
        /// Appends to FileName in the folder FilePath; a file past MaxSize KB is first moved to ".bak". One notice at a time, so
        /// the threads of one sender (Push's machines) do not lose each other's lines.
        /// </summary>
        protected override void Send(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp)
        {
            lock (this)
            {
                string file = Path.Combine(FilePath, FileName);
                if (FilePath.Length > 0)
                    Directory.CreateDirectory(FilePath);
                if (File.Exists(file) && new FileInfo(file).Length > MaxSize * 1024L)
                {
                    File.Copy(file, file + ".bak", true);
                    File.Delete(file);
                }
                File.AppendAllText(file, Line(application, type, priority, code, description, source, timeStamp) + Environment.NewLine);
            }
        }
    }

    [Guid("69EB42D1-2701-437A-BFA4-EDA0042E2F0F")]
    public class NotifyEmailClass : NotifyHandlerServer, INotifyEmail, NotifyEmail, INotifyEmail2, INotifyEmail3, INotifyEmail4
    {
        private byte[] m_password;

        public NotifyEmailClass() : base("Email") { }

        public string Address { get; set; }
        public string AddressFrom { get; set; }
        public string SMTPServer { get; set; }
        public uint ServerPort { get; set; } = 25;
        public bool Anonymous { get; set; } = true;
        public ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication { get; set; } = ePQ_NOTIFY_SMTP_AUTHENTICATION.SMTP_AUTH_DISABLED;
        public ePQ_NOTIFY_ENCRYPTION_TYPE Encryption { get; set; } = ePQ_NOTIFY_ENCRYPTION_TYPE.ENCRYPTION_TYPE_DISABLED;
        public string User { get; set; }

        /// <summary>
        /// Kept only in its encrypted form (DPAPI, current user).
        /// </summary>
        public string Password
        {
            set { m_password = String.IsNullOrEmpty(value) ? null : ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser); }
        }

        public string EncryptedPassword
        {
            get { return m_password == null ? null : Convert.ToBase64String(m_password); }
            set { m_password = String.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value); }
        }

        public string HexEncryptedPassword
        {
            get { return m_password == null ? null : BitConverter.ToString(m_password).Replace("-", ""); }
            set { m_password = String.IsNullOrEmpty(value) ? null : FromHex(value); }
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Mails the notice to each address in Address (separated by ';' or ',').
        /// </summary>
        protected override void Send(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp)
        {
            using (SmtpClient client = new SmtpClient(SMTPServer, (int)ServerPort))
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(AddressFrom);
                foreach (string to in Address.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    message.To.Add(to.Trim());
                message.Subject = String.Format("{0}: {1}", application, type);
                message.Body = Line(application, type, priority, code, description, source, timeStamp);
                client.EnableSsl = Encryption == ePQ_NOTIFY_ENCRYPTION_TYPE.ENCRYPTION_TYPE_TLS || Encryption == ePQ_NOTIFY_ENCRYPTION_TYPE.ENCRYPTION_TYPE_SSL;
                if ((Authentication == ePQ_NOTIFY_SMTP_AUTHENTICATION.SMTP_AUTH_BASIC || Authentication == ePQ_NOTIFY_SMTP_AUTHENTICATION.SMTP_AUTH_NTLM) && m_password != null)
                {
                    string password = Encoding.UTF8.GetString(ProtectedData.Unprotect(m_password, null, DataProtectionScope.CurrentUser));
                    client.Credentials = new NetworkCredential(User, password);
                }
                client.Send(message);
            }
        }
    }

    [Guid("439FC729-7E5C-4038-A1E4-09F33307AF62")]
    public class NotifySNMPTrapClass : NotifyHandlerServer, INotifySNMPTrap, NotifySNMPTrap
    {
        public NotifySNMPTrapClass() : base("SNMP Trap") { }

        public bool SNMPVersionV2 { get; set; }

        protected override void Send(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp)
        {
            Record("NotifyHandler.SNMPTrap.log", (SNMPVersionV2 ? "v2c\t" : "v1\t") + Line(application, type, priority, code, description, source, timeStamp));
        }
    }

    [Guid("74393394-DBA6-4077-AC4B-AB9A4B36BC90")]
    public class NotifySysEventClass : NotifyHandlerServer, INotifySysEvent, NotifySysEvent
    {
        public NotifySysEventClass() : base("System Event Log") { }

        protected override void Send(string application, ePQ_NOTIFY_TYPE type, ePQ_NOTIFY_PRIORITY priority, uint code, string description, string source, DateTime timeStamp)
        {
            Record("NotifyHandler.SysEvent.log", Line(application, type, priority, code, description, source, timeStamp));
        }
    }
}
