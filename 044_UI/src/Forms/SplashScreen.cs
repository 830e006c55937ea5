/*
 * Runs one SSFrm splash window on its own background STA thread and lets other threads drive it
 * through static methods. StartUp creates the thread, waits until the form object exists, passes
 * in text, logo and timing, and starts the fade-in. The Set methods change the live form and do
 * nothing when no form exists. ShutDown waits out the fade-in, starts the fade-out, and blocks
 * until the form closes or hides. It then clears the static state so StartUp can run again, and
 * all access to the form goes through ssPadlock.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;

namespace UI.Forms
{
    /// <summary>
    /// Wrapper class for the splash screen form for thread safety.
    /// Provides public methods and properties to view and manipulate the form
    /// passed to form thread.
    /// </summary>
    public sealed class SplashScreen
    {
        #region private members
        /// <summary>
        /// Poll interval in milliseconds for the waits in CreateForm and ShutDown.
        /// </summary>
        private const int BLOCKING_TIME             = 50;

        private static SSFrm ssForm                 = null;
        private static Thread ssThread              = null;
        private static readonly object ssPadlock    = new object();
        #endregion

        #region public methods

        /// <summary>
        /// When set, this form owns the splash form, and ShutDown brings it forward afterwards.
        /// </summary>
        private static Form owner = null;

        public static Form Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        private static void ShowForm()
        {
            // ssForm is assigned before ShowDialog, so the wait in CreateForm ends once the form
            // is constructed. ShowDialog then runs the message loop on this thread until the form
            // closes.
            ssForm = new SSFrm(SSFrm.initBackgroundImage);
            if (owner != null)
            {
                ssForm.Owner = owner;
            }
            ssForm.ShowDialog();
        }

        private static void CreateForm(Image backgroundImage, Image companyLogoImage, string applicationName, int minDisplayTime, bool useFading, string copyrightInfo)
        {
            lock (ssPadlock)
            {
                // If a splash is already running, further StartUp calls return without effect.
                if (ssForm != null)
                {
                    return;
                }

                SSFrm.initBackgroundImage = backgroundImage;

                ssThread = new Thread(new ThreadStart(ShowForm));

                // A background thread does not keep the process alive, and STA is needed for a
                // Windows Forms message loop.
                ssThread.IsBackground = true;
                ssThread.SetApartmentState(ApartmentState.STA);
                ssThread.Start();

                // Look busy!
                while (ssForm == null)
                {
                    Thread.Sleep(BLOCKING_TIME);
                }
                
                if(ssForm != null)
                {
                    // These values are written from the calling thread, and the form's timer
                    // copies them into the controls on its next tick. FadeIn is called last, so
                    // opacity starts rising only after the values are in place.
                    ssForm.UILogoImage      = companyLogoImage;
                    ssForm.UIAppName        = applicationName;
                    ssForm.UICopyrightInfo  = copyrightInfo;
                    ssForm.MinDisplayTime   = minDisplayTime;
                    ssForm.FadeMode         = useFading;
                    ssForm.FadeIn();
                }
            }
        }


        public static void StartUp(Image backgroundImage, Image companyLogoImage, string applicationName)
        {
            CreateForm(backgroundImage, companyLogoImage, applicationName,
                SSFrm.DEF_MIN_DISPLAY_TIME,
                SSFrm.DEF_FADEMODE,
                "");
        }

        public static void StartUp(Image backgroundImage, Image companyLogoImage, string applicationName, int minDisplayTime)
        {
            CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime,
                SSFrm.DEF_FADEMODE,
                "");
        }

        public static void StartUp(Image backgroundImage, Image companyLogoImage, string applicationName, int minDisplayTime, bool useFading)
        {
            CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime, useFading, "");
        }

        public static void StartUp(Image backgroundImage, Image companyLogoImage, string applicationName, int minDisplayTime, bool useFading, string copyrightInfo)
        {
            CreateForm(backgroundImage, companyLogoImage, applicationName, minDisplayTime, useFading, copyrightInfo);
        }

        public static void ShutDown(Form parent)
        {
            ShutDown();
        }
        
        public static void ShutDown()
        {
            // The lock is held through both waits, so Set calls from other threads block until
            // shutdown finishes.
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    // Fade-out starts only after fade-in has reached full opacity, which is also
                    // when the minimum display clock starts.
                    while (ssForm.IsFadingIn)
                    {
                        Thread.Sleep(BLOCKING_TIME);
                    }
                    ssForm.FadeOut();
                    // Ends when the form closes after fading out, or when it is already hidden,
                    // for example after a click closed it.
                    while (ssForm.Visible && ssForm.IsFadingOut)
                    {
                        Thread.Sleep(BLOCKING_TIME);
                    }
                    // Clearing both references lets a later StartUp create a fresh form and
                    // thread.
                    ssForm = null;
                    ssThread = null;
                }
            }
            if (owner != null)
            {
                IntPtr h = owner.Handle;    // read Handle to ensure it is loaded.
                bool wasOnTop = owner.TopMost;
                // Setting TopMost and then restoring it brings the owner in front of other windows
                // without changing its own setting.
                owner.TopMost = true;
                owner.TopMost = wasOnTop;
                owner.Focus();
            }
        }

        public static void SetDetailLine(string detailLine)
        {
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    ssForm.UIDetailLine = detailLine;
                }
            }
        }

        public static void SetProductNameLocation(Point location)
        {
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    ssForm.ProductNameLocation = location;
                }
            }
        }

        public static void SetDetailLineLocation(Point location)
        {
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    ssForm.DetailLocation = location;
                }
            }
        }

        public static void SetCopyrightInfoLocation(Point location)
        {
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    ssForm.CopyrightInfoLocation = location;
                }
            }
        }

        public static void SetAllowCloseOnClick(bool allowClose)
        {
            lock (ssPadlock)
            {
                if (ssForm != null)
                {
                    ssForm.AllowCloseOnClick = allowClose;
                }
            }
        }
        #endregion public methods
    }
}
