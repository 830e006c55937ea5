using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// This class is only to retrieve the last Win32 error message
    /// </summary>
    public class LastWin32Error
    {
        /// <summary>
        /// This static method to retrieve the last Win32 error message
        /// </summary>
        /// <returns>error message</returns>
        public static string GetLastError()
        {
            // FormatMessage allocates the buffer itself and fills this out parameter.
            StringBuilder message;
            //obtain the last Win32 error code defined by Win32 API
            int error = Marshal.GetLastWin32Error();
            // The flags are ALLOCATE_BUFFER, IGNORE_INSERTS and FROM_SYSTEM, meaning a system text
            // for the error in the default language.
            Win32NativeManager.FormatMessage(0x00000100 | 0x00000200 | 0x00001000, IntPtr.Zero, error, 0, out message, 0, IntPtr.Zero);            
            // Throws if FormatMessage left the builder null, for example when the code has no
            // system text.
            return message.ToString();
        }
    }
}
