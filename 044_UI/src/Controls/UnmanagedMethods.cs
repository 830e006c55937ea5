/*
 * Exposes the Win32 SendMessage function from user32.dll as a static method for other controls to
 * call.
 */
using System;
using System.Runtime.InteropServices;

namespace UI.Controls
{
    /// <summary>
    /// Manages external method calls.
    /// </summary>
    class UnManagedMethods
    {
        /// <summary>
        /// CharSet.Auto lets the runtime choose the ANSI or Unicode export of SendMessage.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
