/*
 * Starts the WinForms application under a named mutex. The first instance owns it and runs
 * WelcomePage; a later one calls WelcomePage.singleInstance instead.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace LandeRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool mutexCreated;
            Mutex appMutex = new Mutex(true, "UniqueAppId", out mutexCreated);

            if (!mutexCreated)
            {
                WelcomePage singleInstance = new WelcomePage();
                singleInstance.singleInstance();
            }
            else
            {
                Application.Run(new WelcomePage());
                // Keeps the mutex referenced until Run returns, so collection cannot release it
                // while the first instance runs.
                GC.KeepAlive(appMutex);
            }
            
        }
    }
}
