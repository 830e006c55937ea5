/*
 * Binds an SSL certificate to a local HTTP port with netsh, then reinstalls the HostService.exe
 * Windows service with InstallUtil and starts it. Main either runs one action picked by a single
 * command-line argument or loops over a console menu. The three binding paths (a prompted file, a
 * batch-generated file, an existing pfx) each get an X509Certificate2 and hand it to
 * ConfigureSSLCertificate. Only when that returns true, meaning netsh exited with code 0, do they
 * uninstall, reinstall and start the service. Unbinding deletes the port binding, uninstalls the
 * service and stops it. Every action reads the same port.txt file, pfx path and service name, so
 * they all share the same machine-wide state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace InstallWebAPI
{
    class Program
    {
        /// <summary>
        /// Entry point. A single argument of "4" or "5" runs that action once with no prompts; any
        /// other input opens the interactive menu.
        /// </summary>
        static void Main(string[] args)
        {
            // userOption stays empty unless exactly one argument is given, so both no arguments
            // and two or more arguments lead to the menu.
            string userOption = "";
            if (args.Length == 1)
            {
                userOption = args[0];
            }

            // Option 4 runs only when the PowerShell registry check passes. If the check fails,
            // the else branch is skipped as well, and Main returns having done nothing.
            if (userOption.Equals("4"))
            {
                if (ISPowershellExists())
                {
                    CreateAndBindCertificate();
                    return;
                }
            }
            else
            {
                // Option 5 from the command line reuses the existing pfx and returns without
                // showing the menu.
                if (userOption.Equals("5"))
                {
                    UnbindAndBindCertificate();
                    return;
                }

                bool selectMore = true;

                // Each pass shows the menu, runs at most one action, then decides whether to loop
                // again.
                while (selectMore)
                {
                    Console.WriteLine("Operation to be done : ");
                    Console.WriteLine("\n1. Bind certificate\n2. View Certificate\n3. Unbind Certificate\n");
                    Console.WriteLine("Note : Please run Option 3. Unbind Certificate before using Option 1. Bind certificate to bind Certificate of User choice\n");
                    string choice = Console.ReadLine();

                    // The menu text lists only options 1 to 3, but 4 and 5 are accepted too. Any
                    // other input matches no case and goes straight to the continue prompt.
                    switch (choice)
                    {
                        case "1":
                            BindCertificate();
                            break;
                        case "2":
                            ViewCertificate();
                            break;
                        case "3":
                            UnBindCertificate();
                            break;
                        case "4":
                            CreateAndBindCertificate();
                            break;
                        case "5":
                            UnbindAndBindCertificate();
                            break;
                    }

                    // After option 4 the loop ends without asking to continue. Every other choice,
                    // including an unrecognised one, asks.
                    if (!(choice.Equals("4")))
                    {
                        Console.WriteLine("Wish to continue (Y/N) : ");
                        // Only "Y" or "y" continue; any other answer ends the loop.
                        if (Console.ReadLine().ToUpper() == "Y")
                        {
                            selectMore = true;
                        }
                        else
                        {
                            selectMore = false;
                            Console.WriteLine("Exiting the application");
                            // The three-second pause leaves the exit message on screen before the
                            // process ends.
                            Thread.Sleep(3000);
                        }
                    }
                    else
                    {
                        // Exit the Window without asking for user input after creating certificates
                        selectMore = false;
                        Console.WriteLine("Exiting the application");
                        Thread.Sleep(3000);
                    }

                }
            }

        }
        /// <summary>
        /// Reports true only when the PowerShell 3 key's Install value exists and its text is
        /// exactly "1". A missing key or value gives null, which returns false.
        /// </summary>
        public static bool ISPowershellExists()
        {
            object installValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\PowerShell\3", "Install", null);
            if (installValue != null && installValue.ToString().Equals("1"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Binds a certificate file chosen by the user, then recycles the service only if the
        /// binding succeeded.
        /// </summary>
        public static void BindCertificate()
        {
            try
            {
                bool status = false;
                // A bad path or wrong password makes the X509Certificate2 constructor throw. The
                // catch below prints the message, and no service steps run.
                var certificate = GetCertificateDetails();

                if (certificate != null)
                {
                    status = ConfigureSSLCertificate(certificate);
                }

                // If binding was successful reinstall and start the windows service
                if (status)
                {

                    // The service is uninstalled before it is installed again, then started, so it
                    // comes back up under the new binding.
                    Console.WriteLine("\nCertificate binding was done successfully");

                    // Remove the windows service
                    UnInstallWebAPIService();
                    // Install windows service
                    InstallWebAPIService();
                    // Start Service
                    StartService();
                }
                else
                {
                    Console.WriteLine("Certificate Binding Failed");
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Clears any existing binding and service first, then generates a certificate through the
        /// batch file and binds it the same way as option 1.
        /// </summary>
        public static void CreateAndBindCertificate()
        {
            try
            {
                // Clean the existing certificates in the machine
                UnBindCertificate();

                bool status = false;
                // Failures in the batch run or in loading the generated pfx throw out of this call
                // and are printed by the catch below.
                var certificate = CreateAndGetCertificateDetails();
                if (certificate != null)
                {
                    status = ConfigureSSLCertificate(certificate);
                }

                // If binding was successful reinstall and start the windows service
                if (status)
                {
                    Console.WriteLine("\nCertificate binding was done successfully");

                    // Remove the windows service
                    UnInstallWebAPIService();
                    // Install windows service
                    InstallWebAPIService();
                    // Start Service
                    StartService();
                }
                else
                {
                    Console.WriteLine("Certificate Binding Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Unbinds, then rebinds the pfx at the same path that CreateAndGetCertificateDetails
        /// loads, without running the batch file again.
        /// </summary>
        public static void UnbindAndBindCertificate()
        {
            try
            {
                // Remove the existing binded certificates
                UnBindCertificate();

                string certificatePassword = "";
                bool status = false;

                // Get the existing certificate back from the local machine
                var certificate = new X509Certificate2(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\\Gardetec\\GARDETEC SYSTEM RECOVERY\\RestAPI\\SelfSignedCert.pfx", certificatePassword, X509KeyStorageFlags.MachineKeySet);

                // Bind the certificate to the RestAPI port
                if (certificate != null)
                {
                    // Binding and service recycling follow the same sequence as the other two
                    // binding paths.
                    status = ConfigureSSLCertificate(certificate);
                }

                // If binding was successful reinstall and start the windows service
                if (status)
                {
                    Console.WriteLine("\nCertificate binding was done successfully");

                    //Reintaling Windows Service RestAPI
                    UnInstallWebAPIService();
                    InstallWebAPIService();
                    StartService();
                }
                else
                {
                    Console.WriteLine("Certificate Binding Failed");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads a user-chosen certificate only to display it; no binding or service change is
        /// made.
        /// </summary>
        public static void ViewCertificate()
        {
            try
            {
                var certificate = GetCertificateDetails();
                if (certificate != null)
                {
                    // Opens the Windows certificate dialog and returns once the user closes it.
                    X509Certificate2UI.DisplayCertificate(certificate);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("\nCertificate was not loaded\n" + ex.Message.ToString());
            }

        }
        /// <summary>
        /// Removes the SSL binding on the configured port, then uninstalls and stops the service.
        /// </summary>
        public static void UnBindCertificate()
        {
            // port.txt must hold a bare integer. Any other text makes int.Parse throw, and the
            // catch prints the message, so neither netsh nor the service steps run.
            try
            {
                // Get the port number
                int portNumber = int.Parse(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\\Gardetec\\GARDETEC SYSTEM RECOVERY\\port.txt"));

                // Create a netsh command to unbind certificate from port.
                var process = new Process { StartInfo = { FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), "netsh.exe"), Arguments = String.Format("http delete sslcert ipport=0.0.0.0:{0}", portNumber) } };
                // netsh is launched without waiting for it to exit or reading its output. The
                // message and the service steps that follow run while it may still be working.
                process.Start();
                Console.WriteLine("\nCertificate unbinding was done successfully");

                // Remove the windows service
                UnInstallWebAPIService();

                // Stop Service
                StopService();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n");
            }

        }
        /// <summary>
        /// Runs SelfSignedCertificate.bat from this program's folder, echoes its output, then loads
        /// the pfx from the fixed path under the common application data folder.
        /// </summary>
        public static X509Certificate2 CreateAndGetCertificateDetails()
        {
            //Create Certificates
            string certificatePassword = "";

            Console.WriteLine("creating self signed certificate...");
            // Create a cmd process to run Batch file to create and export private and public certificates from the local machine
            var process = new Process();
            // The batch path comes from swapping the executable's file name in the entry assembly
            // path. Replace is case-sensitive and changes every occurrence of that name.
            var cmdstring = Assembly.GetEntryAssembly().Location.Replace("InstallWebAPI.exe", @"SelfSignedCertificate.bat");
            process.StartInfo.FileName = cmdstring;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();

            //read all output text
            string results = process.StandardOutput.ReadToEnd();
            // The output is read to the end before WaitForExit. Otherwise a full output pipe could
            // block the child process while this process waits for it.
            Console.WriteLine(results);

            // Wait till output of cmd process comes 
            process.WaitForExit();
            // There is no catch here, so a missing pfx or wrong password throws to the caller.
            return new X509Certificate2(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\\Gardetec\\GARDETEC SYSTEM RECOVERY\\RestAPI\\SelfSignedCert.pfx", certificatePassword, X509KeyStorageFlags.MachineKeySet);
        }

        /// <summary>
        /// Prompts for a certificate path and, for pfx files, a password typed without echo, then
        /// loads the certificate into the machine key set.
        /// </summary>
        public static X509Certificate2 GetCertificateDetails()
        {
            string certificatePassword = "";

            Console.WriteLine("Enter the Certificate name with the full path : ");
            string certFileName = Console.ReadLine();

            // The check is a case-sensitive substring match. A name ending ".PFX" gets no password
            // prompt, while any path containing ".pfx" anywhere does.
            if (certFileName.Contains(".pfx"))
            {
                Console.WriteLine("Enter the Password");
                Console.Write("Password: ");
                while (true)
                {
                    // ReadKey(true) keeps keystrokes off the screen. Each character is appended as
                    // typed until Enter.
                    var key = Console.ReadKey(true);
                    if (key.Key == ConsoleKey.Enter)
                        break;

                    certificatePassword += key.KeyChar.ToString();
                }
            }
            // MachineKeySet puts any private key in the local computer store instead of the
            // current user's profile.
            return new X509Certificate2(certFileName, certificatePassword, X509KeyStorageFlags.MachineKeySet);
        }

        /// <summary>
        /// Registers HostService.exe as a Windows service with the .NET Framework 4 InstallUtil and
        /// echoes the tool's output.
        /// </summary>
        public static void InstallWebAPIService()
        {
            try
            {
                // Create the process to install windows service
                var process = new Process();
                string serviceName = System.Windows.Forms.Application.ExecutablePath;
                // HostService.exe is expected in the same folder as this executable, found by
                // replacing the file name in its own path.
                serviceName = serviceName.Replace("InstallWebAPI.exe", @"HostService.exe");
                process.StartInfo.FileName = Path.Combine(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319", @"InstallUtil.exe");
                // Quoting the path keeps a folder name with spaces as one argument to InstallUtil.
                process.StartInfo.Arguments = String.Format("\"" + serviceName + "\"");
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.Start();

                //read all output text
                string results = process.StandardOutput.ReadToEnd();
                Console.WriteLine(results);

                // Wait till output of cmd process comes 
                process.WaitForExit();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n");
            }
        }

        /// <summary>
        /// Same steps as the install method, but the /u switch makes InstallUtil remove the
        /// service. Errors are printed and not rethrown, so callers always carry on.
        /// </summary>
        public static void UnInstallWebAPIService()
        {
            try
            {
                // Create the process to uninstall windows service
                var process = new Process();
                string serviceName = System.Windows.Forms.Application.ExecutablePath;
                serviceName = serviceName.Replace("InstallWebAPI.exe", @"HostService.exe");
                process.StartInfo.FileName = Path.Combine(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319", @"InstallUtil.exe");
                process.StartInfo.Arguments = String.Format("/u " + "\"" + serviceName + "\"");
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.Start();

                //read all output text
                string results = process.StandardOutput.ReadToEnd();
                Console.WriteLine(results);

                // Wait till output of cmd process comes 
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n");
            }

        }

        /// <summary>
        /// Starts the named service and waits up to ten seconds for it to report Running.
        /// </summary>
        public static void StartService()
        {
            ServiceController sc = new ServiceController();
            sc.ServiceName = "Gardetec WebAPI Services";

            // A service that is running or already starting is left alone.
            if (sc.Status == ServiceControllerStatus.Running || sc.Status == ServiceControllerStatus.StartPending)
            {
                Console.WriteLine("\nService is already running");
                return;
            }

            try
            {
                Console.Write("Start pending... ");
                sc.Start();

                // After the wait, Status is read again to decide which message to print. A state
                // other than Running is printed by name.
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));

                if (sc.Status == ServiceControllerStatus.Running)
                {
                    Console.WriteLine("\nService started successfully.");
                }
                else
                {
                    Console.WriteLine("\nService not started.");
                    Console.WriteLine("  Current State: {0}", sc.Status.ToString("f"));
                }
            }
            catch (InvalidOperationException)
            {
                Console.WriteLine("\nCould not start the service.");
            }
        }

        /// <summary>
        /// Stops the named service if it allows stopping, then waits up to ten seconds for the
        /// Stopped state.
        /// </summary>
        public static void StopService()
        {
            ServiceController sc = new ServiceController();
            sc.ServiceName = "Gardetec WebAPI Services";

            if (sc.Status == ServiceControllerStatus.Stopped)
            {
                Console.WriteLine("\nService is already stopped");
                return;
            }

            try
            {
                // When the service reports it cannot stop, this returns after a message, with no
                // wait.
                if (sc.CanStop)
                {
                    sc.Stop();
                }
                else
                {
                    Console.WriteLine("\nService cannot be stopped");
                    return;
                }

                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));

                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine("\nService stopped successfully.");
                }
                else
                {
                    Console.WriteLine("\nService could not be stopped.");
                    Console.WriteLine("  Current State: {0}", sc.Status.ToString("f"));
                }
            }
            catch (System.InvalidOperationException)
            {
                Console.WriteLine("\nCould not start the service.");
            }
        }
        /// <summary>
        /// Binds the certificate to every local address on the port from port.txt. Returns true
        /// only when netsh exits with code 0.
        /// </summary>
        public static bool ConfigureSSLCertificate(X509Certificate2 certificate)
        {
            int portNumber;
            try
            {
                // Get the port number
                portNumber = int.Parse(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\\Gardetec\\GARDETEC SYSTEM RECOVERY\\port.txt"));

                // Verify runs the certificate's chain validation. A certificate that fails it is
                // never passed to netsh.
                if (!certificate.Verify())
                {
                    Console.WriteLine("\nNot a valid certificate");
                    return false;
                }
                var process = new Process { StartInfo = { FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), "netsh.exe"), Arguments = String.Format("http add sslcert ipport=0.0.0.0:{0} certhash={1} appid={{{2}}}", portNumber, certificate.Thumbprint, Guid.NewGuid()), UseShellExecute = false, RedirectStandardOutput = true } };
                process.Start();

                var processOutput = process.StandardOutput;

                //read all output text
                string results = process.StandardOutput.ReadToEnd();
                // The output is drained before the wait, and its text is not printed. Only the
                // exit code decides the result.
                process.WaitForExit();
                int exitCode = process.ExitCode;
                if (exitCode == 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                // This catch covers a bad port.txt, a failed netsh launch, and errors raised by
                // Verify. All of them return false.
                Console.WriteLine(ex.Message + "Certificate Binding failed ");
                return false;
            }
        }

    }
}
