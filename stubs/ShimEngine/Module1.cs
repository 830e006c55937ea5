// Stand-in for the native mail-store engine that ShimLibrary wraps (its Module1 thunks and the
// native objects behind them), which cannot be had here. The "database" it opens is an XML file:
//   <store subject=".."><mailbox user=".." name=".." lastLogon=".." lastLogoff="..">
//     <folder name=".."><message from=".." to=".." subject=".." received=".." deleted=".." severity="0">
//       <html>..</html><attachment name=".." hidden="false">base64</attachment>
//       (an attachment may hold a <message> instead of base64 text)
//     </message><folder ..>..</folder></folder></mailbox></store>
// A message is restored as a MIME file; a mailbox or folder into a .pst, which here is a zip
// archive of such files, one entry per message under its folder path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32.SafeHandles;

namespace ShimLibrary
{
    public struct CNativeAttachment { internal IntPtr handle; }
    public struct CNativeMailMessage { internal IntPtr handle; }
    public struct CNativeFolder { internal IntPtr handle; }
    public struct CNativeMailbox { internal IntPtr handle; }
    public struct CMailBrowser { internal IntPtr handle; }

    /// <summary>One element of the store as seen through one native object: its enumeration
    /// cursors and the text buffers handed out for it.</summary>
    internal sealed class Item
    {
        internal readonly XElement Element;
        internal readonly Dictionary<string, int> Cursors = new Dictionary<string, int>();
        internal readonly List<IntPtr> Texts = new List<IntPtr>();
        internal volatile bool Cancelled;
        internal Item(XElement element) { Element = element; }
    }

    public static unsafe class Module1
    {
        /// <summary>Subject of the message the running restore is copying.</summary>
        private static string currentSubject = string.Empty;

        private static Item Get(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : (Item)GCHandle.FromIntPtr(handle).Target;
        }

        private static void Release(ref IntPtr handle)
        {
            Item item = Get(handle);
            if (item == null)
                return;
            item.Texts.ForEach(Marshal.FreeHGlobal);
            GCHandle.FromIntPtr(handle).Free();
            handle = IntPtr.Zero;
        }

        private static void Attach(ref IntPtr handle, XElement element)
        {
            Release(ref handle);
            handle = GCHandle.ToIntPtr(GCHandle.Alloc(new Item(element)));
        }

        private static void* New(int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            *(IntPtr*)p = IntPtr.Zero;
            return (void*)p;
        }

        private static void* Delete(ref IntPtr handle, void* p)
        {
            Release(ref handle);
            Marshal.FreeHGlobal((IntPtr)p);
            return null;
        }

        private static char* Text(IntPtr handle, string value)
        {
            IntPtr text = Marshal.StringToHGlobalUni(value ?? string.Empty);
            Get(handle).Texts.Add(text);
            return (char*)text;
        }

        private static string Attr(IntPtr handle, string name)
        {
            return (string)Get(handle).Element.Attribute(name) ?? string.Empty;
        }

        /// <summary>first starts the enumeration of the element's children, otherwise moves on;
        /// 0 fills target with the child, 1 means there is none left.</summary>
        private static int Next(IntPtr handle, bool first, string childName, ref IntPtr target)
        {
            Item item = Get(handle);
            if (item == null)
                return -1;
            int cursor;
            int index = first || !item.Cursors.TryGetValue(childName, out cursor) ? 0 : cursor + 1;
            item.Cursors[childName] = index;
            XElement child = item.Element.Elements(childName).ElementAtOrDefault(index);
            if (child == null)
                return 1;
            Attach(ref target, child);
            return 0;
        }

        private static byte[] AttachmentBytes(XElement attachment)
        {
            XElement message = attachment.Element("message");
            return message != null ? Encoding.UTF8.GetBytes(Mime(message)) : Convert.FromBase64String(attachment.Value.Trim());
        }

        private static int MessageSize(XElement message)
        {
            return Encoding.UTF8.GetByteCount((string)message.Element("html") ?? string.Empty) +
                message.Elements("attachment").Sum(a => AttachmentBytes(a).Length);
        }

        // new native objects
        public static CNativeAttachment* NewAttachment() { return (CNativeAttachment*)New(sizeof(CNativeAttachment)); }
        public static CNativeMailMessage* NewMailMessage() { return (CNativeMailMessage*)New(sizeof(CNativeMailMessage)); }
        public static CNativeFolder* NewFolder() { return (CNativeFolder*)New(sizeof(CNativeFolder)); }
        public static CNativeMailbox* NewMailbox() { return (CNativeMailbox*)New(sizeof(CNativeMailbox)); }
        public static CMailBrowser* NewMailBrowser() { return (CMailBrowser*)New(sizeof(CMailBrowser)); }

        // attachment
        public static void* cwv(CNativeAttachment* p, uint flags) { return Delete(ref p->handle, p); }
        public static char* cvw(CNativeAttachment* p) { return Text(p->handle, Attr(p->handle, "name")); }
        public static ulong cvx(CNativeAttachment* p) { return (ulong)AttachmentBytes(Get(p->handle).Element).Length; }
        public static bool cew(CNativeAttachment* p) { return Attr(p->handle, "hidden") == "true"; }
        public static bool cex(CNativeAttachment* p) { return Attr(p->handle, "supported") != "false"; }
        public static bool cey(CNativeAttachment* p) { return Get(p->handle).Element.Element("message") != null; }
        public static int cez(CNativeAttachment* p, CNativeMailMessage* message) { return Next(p->handle, true, "message", ref message->handle); }
        public static byte[] AttachmentContent(CNativeAttachment* p) { return AttachmentBytes(Get(p->handle).Element); }

        // mail message
        public static void* cwx(CNativeMailMessage* p, uint flags) { return Delete(ref p->handle, p); }
        public static int cfa(CNativeMailMessage* p, bool first, CNativeAttachment* attachment) { return Next(p->handle, first, "attachment", ref attachment->handle); }
        public static bool cvz(CNativeMailMessage* p) { return Attr(p->handle, "supported") != "false"; }
        public static char* cwb(CNativeMailMessage* p) { return Text(p->handle, Attr(p->handle, "from")); }
        public static char* cwa(CNativeMailMessage* p) { return Text(p->handle, Attr(p->handle, "to")); }
        public static char* cwc(CNativeMailMessage* p) { return Text(p->handle, Attr(p->handle, "subject")); }
        public static int cwd(CNativeMailMessage* p) { return MessageSize(Get(p->handle).Element); }
        public static bool cwg(CNativeMailMessage* p) { return Get(p->handle).Element.Elements("attachment").Any(); }
        public static int cwh(CNativeMailMessage* p) { int s; return int.TryParse(Attr(p->handle, "severity"), out s) ? s : 0; }
        public static char* cfc(CNativeMailMessage* p) { return Text(p->handle, (string)Get(p->handle).Element.Element("html") ?? string.Empty); }
        /// <summary>The time as stored, null when the message has none (read as DateTime.MinValue).</summary>
        public static string MessageTime(CNativeMailMessage* p, string which) { return (string)Get(p->handle).Element.Attribute(which); }
        public static byte[] MessageBody(CNativeMailMessage* p) { return Encoding.UTF8.GetBytes((string)Get(p->handle).Element.Element("html") ?? string.Empty); }

        /// <summary>Writes the message to a file: into the archive when the file is a .pst,
        /// else as a MIME file. 0 on success.</summary>
        public static int RestoreMessage(CNativeMailMessage* p, string file)
        {
            XElement message = Get(p->handle).Element;
            if (Path.GetExtension(file).Equals(".pst", StringComparison.OrdinalIgnoreCase))
                return Restore(message, file, IntPtr.Zero, true, message.Ancestors("folder").Last());
            File.WriteAllText(file, Mime(message));
            return 0;
        }

        // folder
        public static void* cwz(CNativeFolder* p, uint flags) { return Delete(ref p->handle, p); }
        public static int cfk(CNativeFolder* p, bool first, CNativeFolder* folder) { return Next(p->handle, first, "folder", ref folder->handle); }
        public static int cfl(CNativeFolder* p, bool first, CNativeMailMessage* message) { return Next(p->handle, first, "message", ref message->handle); }
        public static bool cwj(CNativeFolder* p) { return Get(p->handle).Cancelled = true; }
        public static char* cwk(CNativeFolder* p) { return Text(p->handle, Attr(p->handle, "name")); }
        public static int cwl(CNativeFolder* p) { return Get(p->handle).Element.Elements("message").Count(); }
        public static int RestoreFolder(CNativeFolder* p, string pst, IntPtr progress, bool showDeleted)
        {
            Item item = Get(p->handle);
            item.Cancelled = false;
            return Restore(item.Element, pst, progress, showDeleted, item.Element.Parent, item);
        }

        // mailbox
        public static void* cxb(CNativeMailbox* p, uint flags) { return Delete(ref p->handle, p); }
        public static int cfn(CNativeMailbox* p, bool first, CNativeFolder* folder) { return Next(p->handle, first, "folder", ref folder->handle); }
        public static bool cwn(CNativeMailbox* p) { return Get(p->handle).Cancelled = true; }
        public static char* cwo(CNativeMailbox* p) { return Text(p->handle, Attr(p->handle, "user")); }
        public static char* cwp(CNativeMailbox* p) { return Text(p->handle, Attr(p->handle, "name")); }
        public static ulong cwq(CNativeMailbox* p) { return (ulong)Get(p->handle).Element.Descendants("message").Where(m => m.Parent.Name == "folder").Sum(m => (long)MessageSize(m)); }
        public static uint cwr(CNativeMailbox* p) { return (uint)Get(p->handle).Element.Descendants("message").Count(m => m.Parent.Name == "folder"); }
        public static string MailboxTime(CNativeMailbox* p, string which) { return (string)Get(p->handle).Element.Attribute(which); }
        public static int RestoreMailbox(CNativeMailbox* p, string pst, IntPtr progress, bool showDeleted)
        {
            Item item = Get(p->handle);
            item.Cancelled = false;
            return Restore(item.Element, pst, progress, showDeleted, item.Element, item);
        }

        // browser
        public static void* cxd(CMailBrowser* p, uint flags) { return Delete(ref p->handle, p); }
        public static int cfu(CMailBrowser* p, bool first, CNativeMailbox* mailbox) { return Next(p->handle, first, "mailbox", ref mailbox->handle); }
        public static char* cfv(CMailBrowser* p) { return Text(p->handle, currentSubject); }

        /// <summary>Opens the store file. 0 ok, -2 the stream file is missing, -1 the store is
        /// missing or unreadable.</summary>
        public static int OpenStore(CMailBrowser* p, string edb, string stm)
        {
            if (!string.IsNullOrEmpty(stm) && !File.Exists(stm))
                return -2;
            try
            {
                Attach(ref p->handle, XDocument.Load(edb).Root);
                return 0;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                return -1;
            }
        }

        /// <summary>Adds every message under root to the archive, each under its folder path
        /// relative to top; signals progress per message and tells the restore events listener.</summary>
        private static int Restore(XElement root, string pst, IntPtr progress, bool showDeleted, XElement top, Item cancel = null)
        {
            EventWaitHandle signal = null;
            if (progress != IntPtr.Zero && progress != new IntPtr(-1))
                signal = new ManualResetEvent(false) { SafeWaitHandle = new SafeWaitHandle(progress, false) };
            using (ZipArchive archive = ZipFile.Open(pst, ZipArchiveMode.Update))
            {
                IEnumerable<XElement> messages = root.Name == "message" ? new[] { root } : root.Descendants("message").Where(m => m.Parent.Name == "folder");
                foreach (XElement message in messages)
                {
                    if (cancel != null && cancel.Cancelled)
                        return 1;
                    if (!showDeleted && message.Attribute("deleted") != null)
                        continue;
                    string folder = string.Join("/", message.Ancestors("folder").TakeWhile(f => f != top).Reverse().Select(f => (string)f.Attribute("name")));
                    string name = (folder.Length > 0 ? folder + "/" : string.Empty) + archive.Entries.Count + ".eml";
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write(Mime(message));
                    currentSubject = (string)message.Attribute("subject") ?? string.Empty;
                    if (signal != null)
                        signal.Set();
                }
            }
            RestoreEvents.Notify();
            return 0;
        }

        /// <summary>The message as MIME text: HTML body, attachments base64 encoded.</summary>
        private static string Mime(XElement message)
        {
            const string boundary = "=_restored_part";
            StringBuilder mime = new StringBuilder();
            mime.AppendFormat("From: {0}\r\nTo: {1}\r\nSubject: {2}\r\n", (string)message.Attribute("from"), (string)message.Attribute("to"), (string)message.Attribute("subject"));
            DateTime received;
            if (DateTime.TryParse((string)message.Attribute("received"), out received))
                mime.AppendFormat("Date: {0:r}\r\n", received);
            mime.AppendFormat("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"{0}\"\r\n\r\n", boundary);
            mime.AppendFormat("--{0}\r\nContent-Type: text/html; charset=utf-8\r\n\r\n{1}\r\n", boundary, (string)message.Element("html"));
            foreach (XElement attachment in message.Elements("attachment"))
                mime.AppendFormat("--{0}\r\nContent-Type: application/octet-stream; name=\"{1}\"\r\nContent-Disposition: attachment; filename=\"{1}\"\r\nContent-Transfer-Encoding: base64\r\n\r\n{2}\r\n",
                    boundary, (string)attachment.Attribute("name"), Convert.ToBase64String(AttachmentBytes(attachment), Base64FormattingOptions.InsertLineBreaks));
            mime.AppendFormat("--{0}--\r\n", boundary);
            return mime.ToString();
        }
    }

    /// <summary>Tells the restore UI, over its "ExchangeRetrieveUI" IPC channel, that items were restored.</summary>
    internal static class RestoreEvents
    {
        internal static void Notify()
        {
            try
            {
                object handler = Activator.CreateInstance(typeof(RestoreEventsLibrary.RestoreEventHandler), null,
                    new object[] { new System.Runtime.Remoting.Activation.UrlAttribute("ipc://ExchangeRetrieveUI/EdbRestore") });
                ((RestoreEventsLibrary.RestoreEventHandler)handler).RestoreCallbackFcn();
            }
            catch (Exception)
            {
                // no restore UI listening
            }
        }
    }
}
