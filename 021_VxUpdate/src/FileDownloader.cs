/*
 * Downloads an update package into a folder and records where it was saved. DownloadUpdate first
 * fetches into a .tmp file, either synchronously or asynchronously with progress reports. It then
 * waits on DidDownloadComplete, which the completion callback or the synchronous branch sets to 1
 * or -1. On success the temp file is renamed to a free name and the update entry is marked cached.
 * On failure the temp file is deleted.
 */
namespace VxUpdate
{
    #region usings

    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Threading;

    #endregion // usings

    public class FileDownloader : IFileDownloader
    {
        /// <summary>
        /// Settable so callers can substitute another IFileDownloader. It starts as a
        /// FileDownloader.
        /// </summary>
        public static IFileDownloader Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        private static IFileDownloader instance = new FileDownloader();

        /// <summary>
        /// 0 while a download is pending, 1 on success, and -1 on cancel or error. DownloadUpdate
        /// resets it to 0 and then polls it.
        /// </summary>
        internal int DidDownloadComplete;

        /// <summary>
        /// Runs when the async download ends. Cancellation is checked before Error, and only a
        /// finish with neither sets 1.
        /// </summary>
        private void DownloadFileEventCallback(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled == true)
            {
                string sMesg = String.Format("Download was cancelled.");
                Logger.Instance.LogError(sMesg);
                DidDownloadComplete = -1;
                Console.WriteLine("Download was cancelled");
            }
            else
            {
                if (e.Error != null)
                {
                    string sMesg = e.Error.Message;
                    Logger.Instance.LogError(sMesg);
                    DidDownloadComplete = -1;
                }
                else
                {
                    DidDownloadComplete = 1;
                    return;
                }
            }
        }

        // This handles page(2), page(2) (1), page(2) (2)...etc
        private string GetNewFilename(string filename)
        {
            // Example: if dl\pkg.msi exists, the method tries dl\pkg (1).msi, then dl\pkg (2).msi,
            // until a name is free. A name that does not exist is returned unchanged.
            if (File.Exists(filename))
            {
                string path = Path.GetDirectoryName(filename);
                string fname = Path.GetFileNameWithoutExtension(filename);
                string ext = Path.GetExtension(filename);
                int n = 1;
                do
                {
                    filename = Path.Combine(path, (fname + " (" + n++ + ")" + ext));
                }
                while (File.Exists(filename));
            }
            return filename;
        }

        /// <criteria>Utilitiy Method that should be used with in a
        /// single try/catch block! </criteria>
        /// <returns>Success when the file was downloaded, FailedDownload otherwise.</returns>
        public VxUpdateErrors DownloadUpdate(AvailableUpdates availableUpdate,
            string downloadPath, Action<object,
            DownloadProgressChangedEventArgs> progresshandler,
            ref string sFilePathToDownloadFile)
        {
            string downloadUrl = availableUpdate.downloadURL;
            try
            {
                // new Uri throws on a null or malformed URL, and the outer catch turns that into
                // FailedDownload.
                Uri downloadUri = new Uri(downloadUrl);
                DidDownloadComplete = 0;
                // The file name is the URL's last path segment, so a URL ending in /files/pkg.msi
                // gives pkg.msi. The data goes to pkg.msi.tmp first, so an unfinished transfer
                // never carries the final name.
                string sFinalFilePath = Path.Combine(downloadPath, downloadUri.Segments[downloadUri.Segments.Length - 1] );
                string sTempFilePath = sFinalFilePath + ".tmp";

                if (!Directory.Exists(downloadPath))
                {
                    Directory.CreateDirectory(downloadPath);
                }

                WebClient client = new WebClient();

                if (progresshandler != null)
                {
                    // The caller's context is captured so progress calls are posted back to it.
                    // Without a context they run on the thread that raises the event.
                    SynchronizationContext callerContext = SynchronizationContext.Current;
                    client.DownloadProgressChanged += delegate(object s, DownloadProgressChangedEventArgs a)
                    {
                        if (callerContext != null)
                            callerContext.Post(delegate { progresshandler(s, a); }, null);
                        else
                            progresshandler(s, a);
                    };
                    // The completion callback is wired only in this branch. The synchronous branch
                    // sets the flag itself.
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileEventCallback);
                    // Start without the caller's context so the completion callback does not wait
                    // on the thread that blocks below.
                    SynchronizationContext.SetSynchronizationContext(null);
                    try
                    {
                        client.DownloadFileAsync(downloadUri, sTempFilePath);
                    }
                    finally
                    {
                        // Restored in finally so that the caller's context comes back even if
                        // starting the download throws.
                        SynchronizationContext.SetSynchronizationContext(callerContext);
                    }
                }
                else
                {
                    try
                    {
                        // Errors here are caught locally. The flag becomes -1, and the code below
                        // deletes the temp file instead of the outer catch handling it.
                        client.DownloadFile(downloadUri, sTempFilePath);
                        DidDownloadComplete = 1;
                    }
                    catch (WebException wEx)
                    {
                        string sMesg = wEx.Message;
                        Logger.Instance.LogError(sMesg);
                        DidDownloadComplete = -1;
                    }
                    catch (Exception ex)
                    {
                        string sMesg = ex.Message;
                        Logger.Instance.LogError(sMesg);
                        DidDownloadComplete = -1;
                    }
                }
                // Stored as CacheDownloadTime on success. In the synchronous branch this time is
                // taken after the transfer has already finished.
                DateTime sTime = DateTime.Now;

                // The method first waits for the client to go idle and then for the flag to leave
                // 0, because the completion callback can run after IsBusy clears. Both loops block
                // the calling thread and have no timeout.
                while (client.IsBusy)
                {
                    Thread.Sleep(1);
                }

                while (DidDownloadComplete == 0)
                { 
                    Thread.Sleep(1); 
                }

                if (DidDownloadComplete == 1)
                {
                    string sFinalFilename = GetNewFilename(sFinalFilePath);
                    // If the move throws, the outer catch returns FailedDownload.
                    File.Move(sTempFilePath, sFinalFilename);
                    sFilePathToDownloadFile = sFinalFilename;
                    availableUpdate.IsCached = true;
                    availableUpdate.CacheDownloadPath = sFinalFilename;
                    availableUpdate.CacheDownloadTime = sTime;
                    Logger.Instance.LogInfo("Download Complete");
                    return VxUpdateErrors.Success;
                }
                else
                {
                    // File.Delete does not throw when the temp file is absent. The method then
                    // falls through to return FailedDownload.
                    File.Delete(sTempFilePath);
                    string sMesg = String.Format("DownloadPackage: {0}: download failed.", sFinalFilePath);
                    Logger.Instance.LogError(sMesg);
                }
            }
            catch (WebException wEx)
            {
                string sMesg = String.Format("DownloadPackage: error: {0}", wEx.Message);
                Logger.Instance.LogError(sMesg);
                return VxUpdateErrors.FailedDownload;
            }
            catch (Exception ex)
            {
                string sMesg = String.Format("DownloadPackage: error: {0}", ex.Message);
                Logger.Instance.LogError(sMesg);
                return VxUpdateErrors.FailedDownload;
            }
            return VxUpdateErrors.FailedDownload;
        }
    }
}
