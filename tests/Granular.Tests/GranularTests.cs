/*
 * Tests granular recovery from recovery point images built on the fly: each image is a zip holding
 * an image.ini header and the volume's files. MakeImage writes one image, and OpenSystemPoint
 * lists images in an XML .sv2i file and opens it through Sv2iFile and RecoveryPointFolder. Open
 * loads a single image with an optional password callback. Mounted files are reached through
 * RecoveryPoint.MapPath. The mail test reads an XML .edb file through Remote_EdbEngine, and the
 * SharePoint test puts a zipped content database inside an image. Each test instance gets its own
 * temporary folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using ELNETEC.SharePoint;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.MIBELIXObjects;
using ShimLibrary;
using Xunit;

public class GranularTests : IDisposable
{
    /// <summary>
    /// A GUID in "N" format gives a new folder name for each test instance, so images from
    /// different tests never collide.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "granular-" + Guid.NewGuid().ToString("N"));

    public GranularTests() { Directory.CreateDirectory(dir); }

    /// <summary>
    /// xUnit calls Dispose after each test, and the recursive delete removes the images and every
    /// restored file.
    /// </summary>
    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>A recovery point image of one volume, as the RPAM stand-in reads it.</summary>
    private string MakeImage(string name, string label, string password, Dictionary<string, string> files)
    {
        string path = Path.Combine(dir, name);
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            // With no password the header stores an empty hash. Otherwise it stores the SHA-256 of
            // the UTF-8 password as 64 uppercase hex digits, with the dashes from
            // BitConverter.ToString removed.
            string hash = password == null ? "" : BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("image.ini").Open()))
                w.Write("Machine=SERVER1\nTime=2020-05-01T10:00:00\nLabel=" + label + "\nSerial=1234\nJob=job1\nPassword=" + hash + "\n");
            // Each dictionary key becomes an entry path inside the image, for example
            // "Docs/report.txt", and its value becomes the file's text.
            foreach (KeyValuePair<string, string> file in files)
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(file.Key).Open()))
                    w.Write(file.Value);
        }
        return path;
    }

    private static SecureString Secure(string text)
    {
        SecureString s = new SecureString();
        foreach (char c in text) s.AppendChar(c);
        return s;
    }

    /// <summary>The system recovery point SERVER1.sv2i of the given images (C_Drive001.v2i is drive C:), opened.</summary>
    private RecoveryPointFolder OpenSystemPoint(params string[] images)
    {
        string sv2i = Path.Combine(dir, "SERVER1.sv2i");
        List<SystemRecoveryPointSDOInfo> sdos = new List<SystemRecoveryPointSDOInfo> { new SystemRecoveryPointSDOInfo { ComputerName = "SERVER1" } };
        foreach (string image in images)
            sdos[0].VolumeList.Add(new SystemRecoveryPointVolumeInfo { ImageFile = image, DriveLetter = image.Substring(0, 1) + ":" });
        using (FileStream s = File.Create(sv2i))
            new XmlSerializer(typeof(List<SystemRecoveryPointSDOInfo>)).Serialize(s, sdos);
        Sv2iFile file = new Sv2iFile(sv2i);
        // Both Initialize results are asserted here, so a broken .sv2i fails at this point rather
        // than later. The folder is opened with a null password callback.
        Assert.Equal(Sv2iFile.ErrorCode.Success, file.Initialize());
        RecoveryPointFolder folder = new RecoveryPointFolder();
        Assert.Equal(RecoveryPointFolder.ErrorCode.Success, folder.Initialize(file, null));
        return folder;
    }

    private static RecoveryPoint Open(string image, PasswordCallBackDelegate callback = null)
    {
        RecoveryPointFolder folder = new RecoveryPointFolder();
        Assert.Equal(RecoveryPointFolder.ErrorCode.Success, folder.Initialize(new[] { RecoveryPointAccessor.GetImageInfo(image) }, callback));
        RecoveryPoint rp = folder[0];
        // Drive information is refreshed from the serial numbers in the headers before the point
        // is returned, and the other tests do this before they call MapPath.
        rp.UpdateDriveInfoUsingSerialNumbers();
        return rp;
    }

    [Fact]
    public void RestoresAFileFromASystemRecoveryPoint()
    {
        MakeImage("C_Drive001.v2i", @"C:\", null, new Dictionary<string, string> { { "Docs/report.txt", "quarterly" } });
        RecoveryPoint rp = OpenSystemPoint("C_Drive001.v2i")[0];
        rp.UpdateDriveInfoUsingSerialNumbers();
        Assert.Equal("SERVER1", rp.RecoveryPointName);
        // A file-only image with no password must mount with no error, which also allows the paths
        // mapped afterwards to be reached.
        Assert.Equal(MountErrorSeverity.None, rp.MountAll().Severity);

        string docs = rp.MapPath(@"C:\Docs");
        Assert.Equal(new[] { "report.txt" }, SymbolicDirectory.GetFiles(docs).Select(SymbolicPath.GetFileName));
        string target = Path.Combine(dir, "restored.txt");
        File.Copy(rp.MapPath(@"C:\Docs\report.txt"), target);
        Assert.Equal("quarterly", File.ReadAllText(target));
        rp.DismountAll();
        // After DismountAll the mapped folder must no longer exist.
        Assert.False(Directory.Exists(docs));
    }

    [Fact]
    public void ImagesThatAllFailToMountFailTheLookups()
    {
        MakeImage("C_Drive001.v2i", @"C:\", "secret", new Dictionary<string, string> { { "a.txt", "x" } });
        MakeImage("D_Drive001.v2i", @"D:\", "secret", new Dictionary<string, string> { { "b.txt", "y" } });
        // Both images have a password and OpenSystemPoint passes no callback, so no volume of the
        // point can mount.
        RecoveryPointFolder folder = OpenSystemPoint("C_Drive001.v2i", "D_Drive001.v2i");

        MountError err;
        // With every mount failed, both lookups return null and report Failed through the out
        // error.
        Assert.Null(folder[0].GetExchangeInfo(out err));
        Assert.Equal(MountErrorSeverity.Failed, err.Severity);
        Assert.Null(folder[0].GetSpsInfo(out err));
        Assert.Equal(MountErrorSeverity.Failed, err.Severity);
    }

    [Fact]
    public void ImagesThatAllFailToMountFailMountAll()
    {
        MakeImage("C_Drive001.v2i", @"C:\", "secret", new Dictionary<string, string> { { "a.txt", "x" } });
        MakeImage("D_Drive001.v2i", @"D:\", "secret", new Dictionary<string, string> { { "b.txt", "y" } });

        Assert.Equal(MountErrorSeverity.Failed, OpenSystemPoint("C_Drive001.v2i", "D_Drive001.v2i")[0].MountAll().Severity);
    }

    [Fact]
    public void RefusesTheLicence()
    {
        Assert.Equal(BESRLicense.None, LicenseController.GetBESRLicense());
        Assert.False(LicenseController.IsBESRLicensed());
    }

    [Fact]
    public void EncryptedImageNeedsTheRightPassword()
    {
        string image = MakeImage("D_Drive001.v2i", @"D:\", "secret", new Dictionary<string, string> { { "a.txt", "x" } });
        RecoveryPointFolder cancelled = new RecoveryPointFolder();
        // A callback that returns null for the password makes Initialize end with Cancel.
        Assert.Equal(RecoveryPointFolder.ErrorCode.Cancel, cancelled.Initialize(new[] { RecoveryPointAccessor.GetImageInfo(image) }, v => null));

        V2iFile file = new V2iFile(RecoveryPointAccessor.GetImageInfo(image));
        Assert.False(file.VerifyPassword(Secure("wrong")));
        // Without a verified password the mount fails and leaves a nonzero result code.
        Assert.False(file.Mount());
        Assert.NotEqual(0u, file.MountResultCode);

        // The callback checks the password against the image before returning it, so Initialize
        // gets only a password that verifies.
        RecoveryPoint rp = Open(image, v => v.VerifyPassword(Secure("secret")) ? Secure("secret") : null);
        Assert.True(rp.V2iFileList[0].Mount());
        Assert.Equal("x", File.ReadAllText(rp.MapPath(@"D:\a.txt")));
        rp.DismountAll();
    }

    [Fact]
    public void MissingFilesAreReported()
    {
        Assert.Equal(Sv2iFile.ErrorCode.FileNotFound, new Sv2iFile(Path.Combine(dir, "none.sv2i")).Initialize());
        Assert.Null(RecoveryPointAccessor.GetImageInfo(Path.Combine(dir, "none.v2i")));
        // Repair of a missing .edb must return a nonzero code.
        Assert.NotEqual(0, new Remote_EdbEngine().RepairStorageGroup(Path.Combine(dir, "none.edb"), "", "", "", "", 14));
    }

    [Fact]
    public void ListsAMailboxAndRestoresAMessage()
    {
        string edb = Path.Combine(dir, "mailbox.edb");
        // The store is XML: one mailbox with an Inbox holding one message, an escaped HTML body,
        // and an attachment whose base64 content decodes to "hello".
        File.WriteAllText(edb, "<store><mailbox user='jdoe' name='John Doe' lastLogon='2020-04-30T08:00:00'>" +
            "<folder name='Inbox'><message from='ann@example.com' to='jdoe@example.com' subject='Budget' received='2020-04-29T09:00:00'>" +
            "<html>&lt;p&gt;numbers&lt;/p&gt;</html><attachment name='a.txt'>" + Convert.ToBase64String(Encoding.UTF8.GetBytes("hello")) + "</attachment>" +
            "</message></folder></mailbox></store>");
        using (Remote_EdbEngine engine = new Remote_EdbEngine())
        {
            // A return of 0 means the store was prepared, and the mailbox calls below depend on
            // that.
            Assert.Equal(0, engine.RepairStorageGroup(edb, "", "", dir, "E00", 14));
            ShimError err = new ShimError();
            ManagedMailbox mailbox = engine.GetMailBox(true, ref err);
            Assert.Equal(0, err.m_errorCode);
            Assert.Equal("John Doe", mailbox.FullName);
            Assert.Equal(1u, mailbox.TotalItems);
            ManagedFolder inbox = mailbox.GetFolder(true, ref err);
            Assert.Equal("Inbox", inbox.Name);
            ManagedMailMessage message = inbox.GetMailMessage(true, ref err);
            Assert.Equal("Budget", message.Subject);
            Assert.True(message.HasAttach);
            Assert.Equal("hello", Encoding.UTF8.GetString(message.GetAttachment(true, ref err).Content.ByteArray));
            // The Inbox holds one message, so this second call, made with false after the first
            // with true, finds none and must set a nonzero error code.
            inbox.GetMailMessage(false, ref err);
            Assert.NotEqual(0, err.m_errorCode);

            string msg = Path.Combine(dir, "Budget.msg");
            Assert.Equal(0, message.RestoreMessage(msg));
            Assert.Contains("Subject: Budget", File.ReadAllText(msg));
            string pst = Path.Combine(dir, "jdoe.pst");
            Assert.Equal(0, mailbox.RestoreMailbox(pst, false));
            // The .pst is read as a zip here, and its single entry must sit under the Inbox
            // folder.
            using (ZipArchive zip = ZipFile.OpenRead(pst))
                Assert.Equal("Inbox", zip.Entries.Single().FullName.Split('/')[0]);
        }
    }

    [Fact]
    public void ListsASharePointSiteAndRestoresADocument()
    {
        byte[] mdf;
        using (MemoryStream ms = new MemoryStream())
        {
            // leaveOpen is true so the memory stream survives the archive's disposal. The archive
            // must be disposed before ToArray, because the zip directory is written only on close.
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("Shared Documents/Plans/plan.txt").Open()))
                w.Write("the plan");
            mdf = ms.ToArray();
        }
        SPSInfo info = new SPSInfo { IsSPS2010 = true };
        SPSWebService service = new SPSWebService();
        SPSWebApplication app = new SPSWebApplication();
        SPSContentDBInfo db = new SPSContentDBInfo { Name = "WSS_Content", MetaDataFileName = "WSS_Content.xml" };
        db.MDFInfo.FileName = @"E:\SQL\WSS_Content.mdf";
        app.ContentDBList.Add(db);
        service.WebAppList.Add(app);
        info.WebSvcList.Add(service);
        StringWriter xml = new StringWriter();
        new XmlSerializer(typeof(SPSInfo)).Serialize(xml, info);
        // StringWriter makes XmlSerializer declare utf-16, but the entry is written as UTF-8, so
        // the declaration is changed to match the bytes.
        string image = MakeImage("E_Drive001.v2i", @"E:\", null, new Dictionary<string, string> { { "Backup Information/spsinfo.xml", xml.ToString().Replace("utf-16", "utf-8") } });
        // The database goes in at SQL/WSS_Content.mdf inside the E: image, matching the
        // E:\SQL\WSS_Content.mdf path recorded in the content database info.
        using (ZipArchive zip = ZipFile.Open(image, ZipArchiveMode.Update))
            using (Stream s = zip.CreateEntry("SQL/WSS_Content.mdf").Open())
                s.Write(mdf, 0, mdf.Length);

        RecoveryPoint rp = Open(image);
        MountError err;
        // The casts walk the tree written above to its first web service, then its first
        // application, then that application's content database.
        SPSContentDBInfo content = (SPSContentDBInfo)((SPSWebApplication)((SPSWebService)rp.GetSpsInfo(out err).WebSvcList[0]).WebAppList[0]).ContentDBList[0];
        // The database path recorded for drive E: is mapped into the image, so the manager reads
        // the zipped database stored in it.
        SharePointManager manager = new SharePointManager(content.Name, rp.MapPath(content.MDFInfo.FileName), rp.BackupInformationFolder, content.MetaDataFileName, SharePointVersion.SP2010);
        // Passing a plain object lists the top-level libraries. FolderPathHierarchy from each
        // result is then passed back to go one level down, first to the Plans folder and then to
        // its files.
        SharePointFolder library = manager.GetFolders(new object()).Single();
        Assert.Equal("Shared Documents", library.Name);
        SharePointFolder plans = manager.GetFolders(library.FolderPathHierarchy).Single();
        SharePointFile plan = manager.GetFiles(plans.FolderPathHierarchy).Single();
        Assert.Equal("plan.txt", plan.Name);
        string target = Path.Combine(dir, "plan.txt");
        plan.CopyTo(target);
        Assert.Equal("the plan", File.ReadAllText(target));
        rp.DismountAll();
    }
}
