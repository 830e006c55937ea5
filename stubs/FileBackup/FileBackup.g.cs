// Stand-in for the backup engine's COM automation library "FileBackup" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using VProObj;

namespace FileBackup
{
    public enum eSTATUS
    {
        eSTATUS_OK = 0,
        eSTATUS_USER_INPUT = 1,
        eSTATUS_WAITING = 2,
        iam_running = 3,
        statusCheckForCancel = 4,
        statusPromptForIntervention = 5,
        statusPromptForPassword = 6,
        waiting = 7,
        waiting_input = 8
    }

    public interface IFileBackup
    {
        object[] GetSelectors();
        object GetExcludedFolders();
    }

    public interface IFileRestore
    {
        void AddSelector(object a0);
        object[] GetSubdirectories(object a0);
        object[] Search(object a0);
    }

    [ComImport, Guid("19337f74-79aa-9d56-0a9f-588b81f8f055"), CoClass(typeof(BackedUpFileInfoClass))]
    public interface BackedUpFileInfo
    {
        ulong BackedUpFileID { get; set; }
        string BackupMediaPath { get; set; }
        string BackupMediaType { get; set; }
        DateTime SnapTime { get; set; }
        string SrcDirPath { get; set; }
        DateTime SrcModTime { get; set; }
        string SrcName { get; set; }
        ulong SrcSize { get; set; }
    }

    [ComImport, Guid("3c909d7d-d7f1-eeec-9897-15e0e58f7d51"), CoClass(typeof(ExtensionGroupClass))]
    public interface ExtensionGroup
    {
        void AddExtension(object a0);
        string Id { get; set; }
        string Name { get; set; }
    }

    [ComImport, Guid("3ced46ad-1dd0-caed-9a58-3daf5f5ff90c"), CoClass(typeof(FBStatusClass))]
    public interface FBStatus
    {
        string FileName { get; set; }
        string Operation { get; set; }
        eSTATUS OperationStatus { get; set; }
        uint Progress { get; set; }
    }

    [ComImport, Guid("38df5313-7f76-17d4-60b6-35a3e464a972"), CoClass(typeof(FileBackupClass))]
    public interface FileBackup : VProObj.IFileBackup, IFileBackup
    {
        void AddExcludedFolder(object a0);
        void AddSelector(object a0);
        void Cancel();
        void ClearExcludedFolders();
        void ClearSelectors();
        Array GetPreviewFiles(object a0);
        int GetPreviewStatus();
        void Preview();
        void Resume();
        void ResumeWithInput(object a0);
        void UpdateCatalog(object a0);
        void UpdateStatus(object a0);
    }

    [ComImport, Guid("4b05a88f-8175-4d8c-fd72-b2a779dad08d"), CoClass(typeof(FileRestoreClass))]
    public interface FileRestore : IFileRestore
    {
        void Cancel();
        void DeleteBackedUpFile(object a0);
        string Destination { get; set; }
        bool Overwrite { get; set; }
        object[] GetSelectors();
        void Restore();
        void Resume();
        void ResumeWithInput(object a0);
        void UpdateStatus(object a0);
    }

    [ComImport, Guid("9300602b-4f13-a859-eecb-b13387f8effc"), CoClass(typeof(RestoreSelectorClass))]
    public interface RestoreSelector
    {
        void AddBackedUpFileId(object a0);
        void AddPattern(object a0);
        string Folder { get; set; }
        object[] GetBackedUpFileIds();
        void GetDateRange(out DateTime from, out DateTime to);
        object[] GetPatterns();
        void GetSizeRange(out ulong min, out ulong max);
        bool IncludeSubFolders { get; set; }
        void SetDateRange(object a0, object a1);
        void SetSizeRange(object a0, object a1);
    }

    [ComImport, Guid("b3546fa3-3b6d-504c-6b9b-aba082ef6bfe"), CoClass(typeof(SelectorClass))]
    public interface Selector
    {
        void AddExtension(object a0);
        void ClearExtensions();
        string Folder { get; set; }
        object[] GetExtensionGroupIds();
        object[] GetFiles();
        bool IncludeSubFolders { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class BackedUpFileInfoClass : BackedUpFileInfo
    {
        public ulong BackedUpFileID { get; set; }
        public string BackupMediaPath { get; set; }
        public string BackupMediaType { get; set; }
        public DateTime SnapTime { get; set; }
        public string SrcDirPath { get; set; }
        public DateTime SrcModTime { get; set; }
        public string SrcName { get; set; }
        public ulong SrcSize { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ExtensionGroupClass : ExtensionGroup
    {
        public void AddExtension(object a0) { extensions.Add(Convert.ToString(a0)); }
        public string Id { get; set; }
        public string Name { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FBStatusClass : FBStatus
    {
        public string FileName { get; set; }
        public string Operation { get; set; }
        public eSTATUS OperationStatus { get; set; }
        public uint Progress { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FileBackupClass : FileBackup
    {
        public void Resume() { }
        public void ResumeWithInput(object a0) { }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FileRestoreClass : FileRestore
    {
        public void Cancel() { }
        public string Destination { get; set; }
        public bool Overwrite { get; set; }
        public void Resume() { }
        public void ResumeWithInput(object a0) { }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class RestoreSelectorClass : RestoreSelector
    {
        public string Folder { get; set; }
        public bool IncludeSubFolders { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class SelectorClass : Selector
    {
        public string Folder { get; set; }
        public object[] GetFiles() { return default; }
        public bool IncludeSubFolders { get; set; }
    }

}
