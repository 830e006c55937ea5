/*
 * Starts a 64-bit or 32-bit helper process and connects to it over a remoting IPC client channel,
 * so that Remote_EdbEngine objects are activated inside that process. StartEngine and
 * Start32bitEngine check the cached running flag and the executable path, then the
 * Start*ShimService method ends stale helper processes, sets isConnectThreadRunning and queues
 * RunProgram on the thread pool. RunProgram launches the helper and waits until it reports
 * readiness, after which a completion callback stores the process, sets the running flag and
 * resets the event. Meanwhile the caller pumps window messages until that reset, then Initialize
 * registers the channel. StopEngine clears the flags and ends the helpers.
 */
using System;
using System.Collections;

using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO;
using ShimLibrary;
using MIBELIX.MIBELIXObjects;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MIBELIX.MessageObjectProcessor
{
    ///<summary>
    /// Class helps to create a remote connection bewteen Engine and the GUI 
    ///<summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal sealed class RemoteConnector
    {
        /// <summary>
        /// Set only by ConnectCompleteCallback; cleared by StopEngine.
        /// </summary>
        private bool is64BitEngineRunning;
        /// <summary>
        /// Set only by ConnectComplete32bitExCallback; cleared by StopEngine, and by
        /// StartShimService when it ends processes under the 64-bit name.
        /// </summary>
        private bool is32BitEngineRunning;
        public const string Win64ShimServiceProcessName = "ShimService";
        public const string Win32ShimServiceProcessName = "ShimService *32"; 
        public const string Win32ShimServiceExePath = @"win32\ShimService.exe";
        public const string WinShimServiceExePath = "ShimService.exe";
        public const string Win64ShimServiceExeReleaseDirPath = @"\..\win64-x64_release\ShimService.exe";
        public const string Win64ShimServiceExeDebugDirPath = @"\..\win64-x64_debug\ShimService.exe";
        public const string Win32ShimServiceExeReleaseDirPath = @"\..\win32_release\ShimService.exe";
        public const string Win32ShimServiceExeDebugDirPath = @"\..\win32_debug\ShimService.exe";
        /// <summary>
        /// The "Global\" prefix puts the semaphore in the machine-wide namespace, so the helper can
        /// release it from another session.
        /// </summary>
        private const string SemaphoreName = "Global\\ShimServer";
        // 64 bit runtime libraries - VC 8.0 SP1
        public const string VCx64RuntimePath = @"\win64\vcredist_x64.exe";
        /// <summary>
        /// Makes Initialize do its work once; StopEngine clears it so the channel is set up again
        /// after a restart.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Mono's IPC channels and named semaphores differ from Windows' (see their uses).
        /// </summary>
        internal static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Activation URL under which Remote_EdbEngine is registered as a client-activated type.
        /// </summary>
        private const string ipcKey = "ipc://ExchangeRetrieve/ShimServer";

        /// <summary>
        /// Determines whether the specified process (and any sub processes that it may
        /// have started) is running under WOW64 or not.
        /// </summary>
        /// <param name="processHandle">The process handle.</param>
        /// <param name="wow64Process">wow64Process is set to true if the process is running
        /// under WOW64, and false otherwise</param>
        /// <returns>
        /// Returns true on success, false otherwise (in case of errors).
        /// </returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern UInt32 IsWow64Process(IntPtr processHandle, ref UInt32 wow64Process);

        /// <summary>
        /// Returns the Windows Installer state of the product with the given code; the code here
        /// checks it against 5.
        /// </summary>
        [DllImport("msi.dll")]
        static extern int MsiQueryProductState(string szProduct);
        
        /// <summary>
        /// Reports the 64-bit helper only.
        /// </summary>
        internal bool EngineRunning
        {
            get
            {
                return is64BitEngineRunning;
            }
        }
   		
		internal bool Exchange32bitEngineRunning
        {
            get
            {
                return is32BitEngineRunning;
            }
        }

        /// <summary>
        /// Set just before a start is queued and reset by a completion callback; the start methods
        /// spin while it is set.
        /// </summary>
        ManualResetEvent isConnectThreadRunning = new ManualResetEvent(false);
        string shimServicePath = string.Empty;
        /// <summary>
        /// Last helper launched by either start; StopEngine uses it on Mono.
        /// </summary>
        private Process shimProcess;
        string x86ShimServicePath = string.Empty;

        internal RemoteConnector()
        {
            // On a 32-bit OS the 64-bit path stays empty.
            if (Environment.Is64BitOperatingSystem)
                shimServicePath = GetShimServicePath();

            x86ShimServicePath = Get32bitShimServicePath();
        }
		
		/// <summary>
		/// Registers the "ipc client" channel and the Remote_EdbEngine client type once. If a
		/// channel of that name already exists it is replaced by a fresh one, and register stays
		/// false, so the client type is registered only when no such channel existed. A failure
		/// returns ChanelRegistrationFailed and leaves isInitialized false, so the next call tries
		/// again.
		/// </summary>
		internal ErrorList Initialize()
		{
            if (!this.isInitialized)
            {
                try
                {
                    bool register = true;
                    IChannel chan = ChannelServices.GetChannel("ipc client");
                    if (chan != null)
                    {
                        DebugController.OutputDebugInfo("Unregister the channel : " + chan.ChannelName);
                        ChannelServices.UnregisterChannel(chan);
                        register = false;
                    }
                    // Named as the default client channel is on Windows: Mono names every IPC
                    // channel "unix", as it does the callback's server channel, and refuses a second.
                    Hashtable props = new Hashtable();
                    props["name"] = "ipc client";
                    IpcClientChannel ipcClient = new IpcClientChannel(props, null);
                    // Mono's IPC channel (a Unix socket) cannot be secured.
                    ChannelServices.RegisterChannel(ipcClient, !OnMono);
                    DebugController.OutputDebugInfo("Register the channel : " + ipcClient.ChannelName);
                    if (register)
                    {
                        DebugController.OutputDebugInfo("Register Activated ClientType for Remote Exchange Engine");
                        RemotingConfiguration.RegisterActivatedClientType(new ActivatedClientTypeEntry(typeof(Remote_EdbEngine), ipcKey));
                    }
                    isInitialized = true;
                }
                catch (Exception excep)
                {
                    DebugController.OutputDebugInfo(excep.ToString());
                    return ErrorList.ChanelRegistrationFailed;
                }
            }

            return ErrorList.NoError;
        }

		internal ErrorList Start32bitEngine()
		{
            // An engine already running is reused without a check that its process is still alive.
            if (this.is32BitEngineRunning)
            {
                return ErrorList.NoError;
            }

            if (!File.Exists(x86ShimServicePath))
            {
                return ErrorList.Shim32bitPathNotFound;
            }

            this.Start32bitShimService();

            // WaitOne returns true while the event is still set, so this loop runs until the
            // completion callback resets it, checking every 100 ms.
            while (this.isConnectThreadRunning.WaitOne(100, true))
            {
                Application.DoEvents();
            }

            if (!this.is32BitEngineRunning)
            {
                return ErrorList.ShimNotStarted;
            }

            // The channel is registered only after the helper has reported ready.
            return this.Initialize();
		}

        /// <summary>
        /// Starts the Engine. 
        /// </summary>
        /// <returns>returns ErrorList.NoError if successful</returns>
        internal ErrorList StartEngine()
        {
            if (this.is64BitEngineRunning)
            {
                return ErrorList.NoError;
            }

            // Returns ClientRunningIn64Bit when the current process is not 64-bit.
            if (!Environment.Is64BitProcess)
            {
                return ErrorList.ClientRunningIn64Bit;
            }

            if (!File.Exists(shimServicePath))
            {
                return ErrorList.ShimPathNotFound;
            }

            this.StartShimService();

            while (this.isConnectThreadRunning.WaitOne(100, true))
            {
                Application.DoEvents();
            }

            if (!this.is64BitEngineRunning)
            {
                return ErrorList.ShimNotStarted;
            }

            return Initialize();
        }
        /// <summary>
        /// Check if VC2005SP1 x64 runtime has been installed
        /// </summary>
        /// <returns></returns>
        private ErrorList VCRuntimeConfigured()
        {
            const string vc80runtimex64productCode = "{071c9b48-7c32-4621-a0ac-3f809523288f}";
            // Any state other than 5 offers to install the runtime package that ships beside the
            // assembly; a refusal returns VisualC80SP1Cancelled and a failed install
            // VisualC80SP1Error.
            if (MsiQueryProductState(vc80runtimex64productCode)!=5)
            {
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + VCx64RuntimePath;
                if (ExchangeEngine.Instance.RunTime2005SP1() == DialogResult.Yes)
                {
                    DebugController.OutputDebugInfo("Installing VC 8.0 SP1 x64 runtime.");
                    if (!IsVCSP1x64InstallSuccessful(exePath))
                        return ErrorList.VisualC80SP1Error;
                }
                else
                {
                    return ErrorList.VisualC80SP1Cancelled;
                }
            }
            return ErrorList.NoError;
        }
        
        /// <summary>
        /// Stops remote process started to run Restore Engine
        /// </summary>
        internal void StopEngine()
        {
            // Does nothing unless a running flag is set, so helpers started elsewhere are not
            // ended here.
            if (this.is64BitEngineRunning || this.is32BitEngineRunning)
            {
                this.is64BitEngineRunning = false;
                this.isInitialized = false;
				this.is32BitEngineRunning = false;

                System.Diagnostics.Process[] remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win64ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    // Ends every process with that name, not only the one this object started.
                    process.Kill();
                }
				remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win32ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    process.Kill();
                }
                // Mono names a managed process after its runtime (mono-sgen), not its program, so
                // the search above misses the helper: the one started here is stopped by its handle.
                if (OnMono && shimProcess != null && !shimProcess.HasExited)
                {
                    // HasExited is checked first, so a helper that already ended is not killed
                    // again.
                    shimProcess.Kill();
                }
            }
            
        }
        /// <summary>
        /// Returns true when the process runs under WOW64, which means a 32-bit process on a 64-bit
        /// OS. If the call throws, the result is false.
        /// </summary>
        public static bool IsRunningUnderWow64()
        {
            // The native call's return value is not checked; wow64Process starts at 0, so a failed
            // or throwing call reports false.
            uint wow64Process = 0;
            try
            {
                IsWow64Process(System.Diagnostics.Process.GetCurrentProcess().Handle, ref wow64Process);
            }
            catch(Exception exc)
            {
                DebugController.OutputDebugInfo(exc.ToString());
            }
            if (wow64Process != 0)
                return true;
            return false;
        }       
        #region Private Methods
        /// <summary>
        /// Ends old helper processes whose running flag is false, then queues RunProgram for the
        /// 64-bit executable. The return value only tells whether the work item was queued, not
        /// whether the helper started.
        /// </summary>
        private bool StartShimService()
        {
            if (!is64BitEngineRunning)
            {
                System.Diagnostics.Process[] remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win64ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    process.Kill();
                }
                // The 32-bit helper is ShimService.exe too, so a running one is ended here as well.
                if (remoteProc.Length > 0)
                    this.is32BitEngineRunning = false;
            }

            if (!is32BitEngineRunning)
            {
                System.Diagnostics.Process[] remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win32ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    process.Kill();
                }
            }

            ThreadStartArgs arg = new ThreadStartArgs();
            arg.ConnectThreadComplete = new ConnectTheadCompleteDelegate(ConnectCompleteCallback);
            arg.ExePath = shimServicePath;

            // Setting the event before queuing ensures the caller's wait loop sees it set even if
            // the callback has not yet run.
            this.isConnectThreadRunning.Set();
            return ThreadPool.QueueUserWorkItem(new WaitCallback(RunProgram), arg);
        }

        /// <summary>
        /// Same as StartShimService but launches the 32-bit executable and reports through
        /// ConnectComplete32bitExCallback; it does not clear the 32-bit flag after ending
        /// processes.
        /// </summary>
        private bool Start32bitShimService()
        {
            if (!is64BitEngineRunning)
            {
                System.Diagnostics.Process[] remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win64ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    process.Kill();
                }
            }

            if (!is32BitEngineRunning)
            {
                System.Diagnostics.Process[] remoteProc = System.Diagnostics.Process.GetProcessesByName(RemoteConnector.Win32ShimServiceProcessName);
                foreach (System.Diagnostics.Process process in remoteProc)
                {
                    process.Kill();
                }
            }

            ThreadStartArgs arg = new ThreadStartArgs();
            arg.ConnectThreadComplete = new ConnectTheadCompleteDelegate(ConnectComplete32bitExCallback);
            arg.ExePath = x86ShimServicePath;

            this.isConnectThreadRunning.Set();
            return ThreadPool.QueueUserWorkItem(new WaitCallback(RunProgram), arg);
        }
        /// <summary>
        /// Try to detect location of the shim service based on the current working directory
        /// as well as common sense - we assume it is in the same directory as the 
        /// </summary>
        string GetShimServicePath()
        {
            string path = string.Empty;
 
            // The helper is looked for first beside this assembly.
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(dir,WinShimServiceExePath);
            if (!File.Exists(path))
            {
                // The check is case-sensitive; example: a folder whose name holds "release" and
                // has no ShimService.exe gives that folder followed by
                // "\..\win64-x64_release\ShimService.exe", and any other folder gives the debug
                // path.
                if (dir.Contains("release"))
                    path = dir + Win64ShimServiceExeReleaseDirPath;
                else
                    path = dir + Win64ShimServiceExeDebugDirPath;
            }             
            return path;
        }

        /// <summary>
        /// Try to detect location of the 32 bit shim service based on the current working directory
        /// as well as common sense - we assume it is in the same directory as the 
        /// </summary>
        string Get32bitShimServicePath()
        {
            string path = string.Empty;

            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // On a 64-bit OS the 32-bit helper sits in a "win32" subfolder; on a 32-bit OS it is
            // the ShimService.exe beside this assembly.
            if(Environment.Is64BitOperatingSystem)
                path = Path.Combine(dir,Win32ShimServiceExePath);
            else
                path = Path.Combine(dir,WinShimServiceExePath);

            if (!File.Exists(path))
            {
                if (dir.Contains("release"))
                    path = dir + Win32ShimServiceExeReleaseDirPath;
                else
                    path = dir + Win32ShimServiceExeDebugDirPath;
            }

            return path;
        }
        #region VC++ Runtime Install Helpers

        /// <summary>
        /// Runs the runtime installer silently and waits for it; a nonzero exit code or an
        /// exception returns false. Then it registers up to three components beside the assembly if
        /// they exist, without waiting for them. The final result comes only from a second
        /// installer state query, not from those registrations.
        /// </summary>
        private bool IsVCSP1x64InstallSuccessful(string exePath)
        {
            Process process = new Process();
            process.StartInfo.Arguments = "/q";
            process.StartInfo.FileName = exePath;
            process.StartInfo.WorkingDirectory = Path.GetDirectoryName(exePath);
            try
            {
                if (process.Start())
                {
                    process.WaitForExit();
                    if (process.ExitCode!=0)
                    {
						DebugController.OutputDebugInfo("VC++ runtime dlls is cancelled by user");
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                DebugController.OutputDebugInfo(excep.ToString());
                return false;
            }
            // regsvr32 is taken from the Windows folder named by the windir environment variable;
            // "/s" keeps it from showing dialogs.
            string regSvr32Exe = System.Environment.GetEnvironmentVariable("windir") + @"\system32\regsvr32.exe";
            string exchMapiFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ExchMapi32\ExchMapi32PS64.dll";
            Process p = null;
            if (File.Exists(exchMapiFilePath))
            {
                p = new Process(); p.StartInfo.Arguments = "/s \"" + exchMapiFilePath + "\"";
                p.StartInfo.FileName = regSvr32Exe;
                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(exchMapiFilePath);
                p.Start();
            }
            exchMapiFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ExchMapi32\ExchMapi32SvcPS64.dll";
            if (File.Exists(exchMapiFilePath))
            {
                p = new Process();
                p.StartInfo.Arguments = "/s \"" + exchMapiFilePath + "\"";
                p.StartInfo.FileName = regSvr32Exe;
                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(exchMapiFilePath);
                p.Start();
            }
            exchMapiFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\ExchMapi32\ExchMapi32Svc.exe";
            if (File.Exists(exchMapiFilePath))
            {
                p = new Process();
                // "/regserver" asks the executable to register itself.
                p.StartInfo.Arguments = "/regserver";
                p.StartInfo.FileName = exchMapiFilePath;
                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(exchMapiFilePath);
                p.Start();
            }
            const string vc80runtimex64productCode = "{071c9b48-7c32-4621-a0ac-3f809523288f}";
            return (MsiQueryProductState(vc80runtimex64productCode) == 5);
        }

        #endregion VC++ Runtime Install Helpers
        /// <summary>
        /// The helper signals the named semaphore once it is ready. This thread blocks until then,
        /// or until the helper ends, so ProgramStarted means the helper is ready, not just that it
        /// was launched.
        /// </summary>
        private void RunProgram(object suppliedObject)
        {
            ThreadStartResult tsr = new ThreadStartResult();
            ThreadStartArgs rpArg = suppliedObject as ThreadStartArgs;
            if (rpArg != null)
            {
                // Starts with count 0 and maximum 1, so the wait below succeeds only after the
                // helper releases it once.
                Semaphore semaphor = new Semaphore(0, 1, SemaphoreName);
                if (semaphor != null)
                {
                    tsr.ProcessHandle = new Process();
                    tsr.ProcessHandle.StartInfo.Arguments = "-RunAsExe";
                    tsr.ProcessHandle.StartInfo.FileName = rpArg.ExePath;
                    tsr.ProcessHandle.StartInfo.WorkingDirectory = Path.GetDirectoryName(rpArg.ExePath);
                    // Mono's named semaphores do not reach across processes: there the helper
                    // writes a line on its standard output once it is ready (none if it ends).
                    tsr.ProcessHandle.StartInfo.UseShellExecute = !OnMono;
                    // Redirecting standard output requires UseShellExecute to be false, which is
                    // why the two settings are tied to the same flag.
                    tsr.ProcessHandle.StartInfo.RedirectStandardOutput = OnMono;
                    if (tsr.ProcessHandle.Start())
                    {
                        if (OnMono)
                            tsr.ProgramStarted = tsr.ProcessHandle.StandardOutput.ReadLine() != null;
                        else
                        {
                            // Waits in one-second steps, so a helper that ends without releasing
                            // the semaphore ends the wait too, as not started.
                            do
                            {
                                // A release that comes before the process ends still counts, since
                                // the wait is checked before HasExited.
                                tsr.ProgramStarted = semaphor.WaitOne(1000);
                            } while (!tsr.ProgramStarted && !tsr.ProcessHandle.HasExited);
                        }
                    }
                }
            }
            // The callback also runs when the helper never started, so the caller's wait loop
            // always ends, with ProgramStarted false.
            if (rpArg.ConnectThreadComplete != null)
                rpArg.ConnectThreadComplete(tsr);
        }

        private void ConnectCompleteCallback(ThreadStartResult result)
        {
            // The process is stored even when it did not start, so StopEngine can still end it on
            // Mono.
            this.shimProcess = result.ProcessHandle;
            this.is64BitEngineRunning = result.ProgramStarted;
            // Resetting the event last makes the running flag visible before the caller's wait
            // loop exits.
            this.isConnectThreadRunning.Reset();
        }

		private void ConnectComplete32bitExCallback(ThreadStartResult result)
		{
            this.shimProcess = result.ProcessHandle;
            // Same as ConnectCompleteCallback but it sets the 32-bit flag.
            this.is32BitEngineRunning = result.ProgramStarted;
            this.isConnectThreadRunning.Reset();
        }

        #endregion

        /// <summary>
        /// Carries the executable to launch and the callback that RunProgram calls when it is done.
        /// </summary>
        internal class ThreadStartArgs : EventArgs
        {
            private string exePath = string.Empty;
            private ConnectTheadCompleteDelegate connectThreadComplete;

            public string ExePath
            {
                get { return exePath; }
                set { exePath = value; }
            }

            public ConnectTheadCompleteDelegate ConnectThreadComplete
            {
                get { return connectThreadComplete; }
                set { connectThreadComplete = value; }
            }
        }
    }

    /// <summary>
    /// Result handed to the completion callback; ProcessHandle is null when the helper was never
    /// created, and ProgramStarted is false unless readiness was seen.
    /// </summary>
    public sealed class ThreadStartResult
    {
        private bool programStarted;
        private Process processHandle;
        public bool ProgramStarted
        {
            get { return programStarted; }
            set { programStarted = value; }
        }
        public Process ProcessHandle
        {
            get { return processHandle; }
            set { processHandle = value; }
        }
    }
}
