using System;
using System.IO;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests
    {
        [Fact]
        public void FileAndFolderJobRunBacksUpItsFilesIntoItsDestinationWhereSearchFindsThem()
        {
            // A fresh GUID in the file name keeps the search count at exactly one, however often
            // the suite has run against the same engine.
            string name = "report-" + Guid.NewGuid().ToString("N") + ".txt", destination = Path.Combine(folder, "Backups");
            ImageJob job = DocumentsJob(name);
            Assert.True(UIMainUtils.PopulateFileBackupVolumes(conn, null, job, destination, "", "", null, false));
            protector.AddImageJob(job);
            // The engine's run, behind the licence check that stops the program's.
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);

            Assert.True(File.Exists(Path.Combine(destination, "FileBackupCatalog", "catalog.txt")));
            // This job writes a file catalog under FileBackupCatalog rather than a drive image, so
            // no .v2i may appear.
            Assert.Empty(Directory.GetFiles(destination, "*.v2i"));
            Assert.Equal(1, new UCtrlSearchLocalFileFolder(conn, name).FileItemCount);
        }
    }
}
