// Stand-in for the native serial licence engine (CSerialLicense and its entry points) that the
// mixed-mode ManagedVipLicensing assembly carried. It has no licence store: every product is
// unlicensed, no evaluation runs, and the serial number is empty.
using System;
using System.Runtime.InteropServices;

namespace ManagedVipLicensing
{
    public struct CSerialLicense
    {
    }

    public static unsafe class Module1
    {
        private static readonly char* EmptySerial = (char*)Marshal.AllocHGlobal(sizeof(char)).ToPointer();

        static Module1()
        {
            *EmptySerial = '\0';
        }

        // IsProductLicensed
        public static bool ave(CSerialLicense* license) { return false; }
        // IsProductSbsLicensed
        public static bool avf(CSerialLicense* license) { return false; }
        // IsEvalCopy
        public static int avg(CSerialLicense* license) { return 0; }
        // StartEval: no evaluation can be started.
        public static void avh(CSerialLicense* license) { }
        // getDaysLeftInEval
        public static int avi(CSerialLicense* license) { return 0; }
        // SetEvalDays: ignored.
        public static void avj(CSerialLicense* license, int days) { }
        // DeleteLicense: there is none to delete.
        public static int avl(CSerialLicense* license) { return 0; }
        // GetLicenseSerialNumber
        public static char* avd(CSerialLicense* license) { return EmptySerial; }

        public static void delete(CSerialLicense* license, ulong size) { }
    }
}
