/*
 * Hosts the message box. It closes when its content raises CloseWindow, and once the native handle
 * exists it installs a Win32 message hook that greys out the system menu's Close item whenever the
 * window is shown.
 */
using System;
using System.Windows;
using UI.Common;
using UI.Framework;
using System.Windows.Interop;





namespace UI.View
{
    /// <summary>
    /// Interaction logic for PelvetroMessageBoxWindow.xaml
    /// </summary>
    public partial class PelvetroMessageBoxWindow : Window
    {
        private const int WM_SHOWWINDOW = 0x0018;

        public PelvetroMessageBoxWindow()
        {
            InitializeComponent();
        }

        private void WindowContentControl_CloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Called for every window message but reacts only to WM_SHOWWINDOW. It returns zero and
        /// leaves handled false, so WPF still processes each message normally.
        /// </summary>
        private IntPtr hwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SHOWWINDOW)
            {

                IntPtr hMenu = WinApiWrapper.GetSystemMenu(hwnd, false);
                if (hMenu != IntPtr.Zero)
                {
                    WinApiWrapper.EnableMenuItem(hMenu, WinApiWrapper.SC_CLOSE, WinApiWrapper.MF_GRAYED);//Close the window using alt+f4 will not work.
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// The hook is added here because the HwndSource exists only after the native window handle
        /// has been created; the constructor would run too early.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(new HwndSourceHook(hwndSourceHook));
            }
        }

    }
}
