// Stand-in for the SharePoint content-database reader COM component (CLSID D63F2B86-...), which
// cannot be had here; it takes the place of 037's Interop/Interop.Sharepointmanager.cs.
// The content database (.mdf) it opens is a zip archive: each entry is a document, its path
// the site's folder hierarchy ("Shared Documents/Plans/plan.docx"); folders follow from the paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;

namespace ELNETEC.SharePoint.Interop
{
    public interface ISharePointDatabaseReader
    {
        void Open(string dbName, string dbMdfFullPath, string dbMetaDataFolder, string dbMetaDataFile, int isV3);
        SharePointObject FindFirstSpsObject(ref object fullPath, uint flag);
        SharePointObject FindNextSpsObject();
        void FindSpsObjectClose();
        SharePointObject GetSpsObject(string objectFullPath);
    }

    public interface SharePointDatabaseReader : ISharePointDatabaseReader
    {
    }

    public interface ISharePointObject
    {
        void Open();
        object Name();
        DateTime ModificationTime();
        long Size();
        uint IsFolder();
        uint Type();
        uint ServerTemplate();
        void Close();
        uint Read(uint sizeIn, ref byte buffer);
        int IsRetrievable();
    }

    public interface SharePointObject : ISharePointObject
    {
    }

    public class SharePointDatabaseReaderClass : SharePointDatabaseReader
    {
        private string mdfPath;
        private List<SharePointObjectClass> objects;
        private Queue<SharePointObjectClass> search;

        /// <summary>Reads the database's table of contents; throws COMException when it cannot.</summary>
        public void Open(string dbName, string dbMdfFullPath, string dbMetaDataFolder, string dbMetaDataFile, int isV3)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(dbMdfFullPath))
                {
                    mdfPath = dbMdfFullPath;
                    objects = new List<SharePointObjectClass>();
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string[] path = entry.FullName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int depth = 1; depth < path.Length; depth++)
                            if (!objects.Any(o => o.IsFolder() > 0 && o.Path.SequenceEqual(path.Take(depth))))
                                objects.Add(new SharePointObjectClass(this, path.Take(depth).ToArray(), null));
                        if (!entry.FullName.EndsWith("/"))
                            objects.Add(new SharePointObjectClass(this, path, entry));
                        else if (!objects.Any(o => o.Path.SequenceEqual(path)))
                            objects.Add(new SharePointObjectClass(this, path, null));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                throw new COMException("Cannot open content database " + dbName + ": " + e.Message, unchecked((int)0x80004005));
            }
        }

        /// <summary>Starts listing the children of fullPath (a folder hierarchy; anything else is the root).</summary>
        public SharePointObject FindFirstSpsObject(ref object fullPath, uint flag)
        {
            string[] parent = fullPath as string[] ?? new string[0];
            search = new Queue<SharePointObjectClass>(objects.Where(o => o.Path.Length == parent.Length + 1 && o.Path.Take(parent.Length).SequenceEqual(parent)));
            return FindNextSpsObject();
        }

        public SharePointObject FindNextSpsObject()
        {
            return search != null && search.Count > 0 ? search.Dequeue() : null;
        }

        public void FindSpsObjectClose()
        {
            search = null;
        }

        public SharePointObject GetSpsObject(string objectFullPath)
        {
            string[] path = objectFullPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return objects.FirstOrDefault(o => o.Path.SequenceEqual(path));
        }

        internal string MdfPath { get { return mdfPath; } }
    }

    public class SharePointObjectClass : SharePointObject
    {
        private readonly SharePointDatabaseReaderClass reader;
        private readonly string entryName;
        private readonly long size;
        private readonly DateTime modified;
        private Stream content;
        private ZipArchive archive;

        internal SharePointObjectClass(SharePointDatabaseReaderClass reader, string[] path, ZipArchiveEntry entry)
        {
            this.reader = reader;
            Path = path;
            if (entry != null)
            {
                entryName = entry.FullName;
                size = entry.Length;
                modified = entry.LastWriteTime.LocalDateTime;
            }
        }

        internal string[] Path { get; private set; }

        public object Name() { return Path; }
        public DateTime ModificationTime() { return modified; }
        public long Size() { return size; }
        public uint IsFolder() { return entryName == null ? 1u : 0u; }
        public uint Type() { return IsFolder(); }
        public uint ServerTemplate() { return entryName == null ? 101u : 0u; }
        public int IsRetrievable() { return entryName == null ? 0 : 1; }

        public void Open()
        {
            Close();
            archive = ZipFile.OpenRead(reader.MdfPath);
            content = archive.GetEntry(entryName).Open();
        }

        /// <summary>Fills the buffer that starts at the given byte; 0 at the end.</summary>
        public unsafe uint Read(uint sizeIn, ref byte buffer)
        {
            byte[] chunk = new byte[sizeIn];
            int read = content.Read(chunk, 0, chunk.Length);
            fixed (byte* target = &buffer)
                Marshal.Copy(chunk, 0, (IntPtr)target, read);
            return (uint)read;
        }

        public void Close()
        {
            if (content != null)
                content.Dispose();
            if (archive != null)
                archive.Dispose();
            content = null;
            archive = null;
        }
    }
}
