using System;

namespace IFrameSDK.CommonOps
{
    public class CSysInfoOps
    {
        /// <summary>
        /// Sets ui16Type to 64 on a 64-bit operating system and to 32 otherwise.
        /// </summary>
        public bool DetectCPUType(ref UInt16 ui16Type)
        {
            ui16Type = (UInt16)(Environment.Is64BitOperatingSystem ? 64 : 32);
            return true;
        }
    }
}
