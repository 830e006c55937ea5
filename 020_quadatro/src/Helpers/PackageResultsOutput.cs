/*
 * Writes a JSON string as a named entry into a zip file, creating the file's directory first if
 * needed. It returns false only when that directory cannot be created; errors while opening or
 * writing the zip propagate to the caller.
 */
using log4net;
using System;
using System.IO;
using System.IO.Compression;

namespace _quadatro.Helpers
{
   class PackageResultsOutput
   {
        internal static bool CreateZipBall(string ZipPath, string ArchiveEntryName, string JSON, ILog log)
        {
            FileInfo fileInfo = new FileInfo(ZipPath);

            if (!System.IO.Directory.Exists(fileInfo.DirectoryName))
            {
                                    
                try { Directory.CreateDirectory(fileInfo.DirectoryName); }
                catch (Exception ex)
                {
                    Console.WriteLine("Unable to create output results. Exception: {0}", ex.Message);
                    log.ErrorFormat("Unable to create output results. Exception: {0}", ex.Message);
                    return false;
                }
             }

            // OpenOrCreate with Update mode keeps any entries already in an existing zip and adds
            // this one; ZipArchive accepts a second entry with the same name rather than replacing
            // it.
            using (FileStream zipToOpen = new FileStream(fileInfo.DirectoryName + "/" + fileInfo.Name, FileMode.OpenOrCreate))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
                {
                    ZipArchiveEntry readmeEntry = archive.CreateEntry(ArchiveEntryName);
                    using (StreamWriter streamWriter = new StreamWriter(readmeEntry.Open()))
                    {
                        streamWriter.Write(JSON);
                    }
                }
            }

            return true;
        }
    }
}
