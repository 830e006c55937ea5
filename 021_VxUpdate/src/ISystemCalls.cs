/*
 * Declares the interfaces through which the updater reaches the outside world: downloading an
 * update, reading the installed inventory from a registry base path, logging, and file, directory
 * and process calls. Code written against these interfaces can be handed any implementation,
 * including test doubles, instead of calling the static .NET file, directory and process APIs
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.IO;
using System.Diagnostics;

namespace VxUpdate
{
    public interface IFileDownloader
    {
        /// <summary>
        /// The method returns an error code, so the downloaded file's path comes back through the
        /// ref string; the progress callback takes the same arguments as a WebClient
        /// DownloadProgressChanged handler.
        /// </summary>
        VxUpdateErrors DownloadUpdate(AvailableUpdates availableUpdate, string downloadPath, Action<object, System.Net.DownloadProgressChangedEventArgs> progresshandler, ref string sFilePathToDownloadFile);
    }

    public interface IInventoryObject
    {
        int FeaturePackNumber { get; set; }
        int FeaturePackSequenceNumber { get; set; }
        string FeaturePackPubDate { get; set; }
        Guid OriginalProductGuid { get; set; }
        string OriginalProductPubDate { get; set; }
        Guid FeaturePackGuid { get; set; }
        List<Guid> HotFixList { get; set; }
        VxUpdateErrors Init(string sRegBase);
    }

    public interface ILogger
    {
        void LogInfo(string message);
        void LogError(string message);
        void LogVerbose(string message);

        string GetLogFilename();
        void SetRegistryBase(string sRegistryBase);
    }

    public interface ISystemCalls
    {
        bool DirectoryExists(string path);

        DirectoryInfo CreateDirectory(string path);

        void DirectoryMove(string sourceDirName, string destDirName);

        void DirectoryDelete(string path, bool recursive);

        string GetRandomFileName();

        string GetFileName(string path);

        bool FileExists(string path);

        string[] GetFiles(string searchDir);

        void FileDelete(string path);

        Process ProcessStart(string fileName, string arguments);

        Process ProcessStart(ProcessStartInfo startInfo);

        void WaitForExit(Process process);
    }
}
