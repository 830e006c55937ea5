/*
 * Returns the product code from a Windows Installer descriptor by calling MsiDecomposeDescriptorW
 * in msi.dll through P/Invoke. The wrapper copies the descriptor into a buffer, supplies
 * fixed-size output buffers, and returns only the product part.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Gardetec.Diag.Framework.WinApi
{
    public static class Msi
    {
        public static string MsiDecomposeDescriptor(string darwin)
        {
            // Capacity 40 fits a 38-character braced GUID plus its terminator.
            StringBuilder szProduct = new StringBuilder(40); // Product GUID
            StringBuilder szFeature = new StringBuilder(40); // Feature name
            StringBuilder szComponent = new StringBuilder(40); // Component GUID

            StringBuilder inDarwinBuf = new StringBuilder(400); // Maximum Descriptor

            inDarwinBuf.Append(darwin);
            uint pcchArgsLength = 0;

            _Internals.MsiDecomposeDescriptorW(inDarwinBuf, szProduct, szFeature, szComponent, ref pcchArgsLength);

            return szProduct.ToString();
        }

        static class _Internals
        {
            /// <summary>
            /// CharSet.Unicode passes each StringBuilder as a UTF-16 buffer, matching the W entry
            /// point.
            /// </summary>
            [DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern uint MsiDecomposeDescriptorW(
                StringBuilder szDescriptor,
                StringBuilder szProduct,
                StringBuilder szFeature,
                StringBuilder szComponent,
                ref uint pUsed
            );
        }
    }
}
