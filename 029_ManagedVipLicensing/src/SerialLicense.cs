/*
 * Wraps a native object held through the m_Impl pointer and exposes its licensing queries and
 * actions to managed callers. Each public member passes the pointer to a Module1 function and
 * returns the result unchanged, except the product ID list, which is fixed in managed code.
 * Releasing the object frees the pointer once and nulls it, and public Dispose then suppresses
 * finalization.
 */
namespace ManagedVipLicensing
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;

    public class SerialLicense : IDisposable
    {
        /// <summary>
        /// The native object this instance owns; null after release, which turns any further
        /// release into a no-op.
        /// </summary>
        private unsafe CSerialLicense* m_Impl;

        [HandleProcessCorruptedStateExceptions]
        private unsafe void ReleaseOnDispose()
        {
            if (this.m_Impl != null)
            {
                // The pointer is freed and then nulled, so calling Dispose twice frees it only
                // once.
                Module1.delete(this.m_Impl, (ulong) 0x800L);
                this.m_Impl = null;
            }
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        private unsafe void ReleaseOnFinalize()
        {
            if (this.m_Impl != null)
            {
                Module1.delete(this.m_Impl, (ulong) 0x800L);
                this.m_Impl = null;
            }
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // True comes from the public Dispose; false selects the other release path, which
            // frees and nulls the pointer the same way.
            if (A_0)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Runs after the release so the runtime skips any finalizer for an object whose native
            // pointer is already gone.
            GC.SuppressFinalize(this);
        }

        public unsafe int getDaysLeftInEval
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                int num;
                try
                {
                    num = Module1.avi(this.m_Impl);
                }
                finally
                {
                    // Keeping this reachable until the native call returns stops the object from
                    // being collected, and its pointer from being released, while native code
                    // still uses it; every native call below follows the same pattern.
                    GC.KeepAlive(this);
                }
                return num;
            }
        }

        public string[] getProductIdList
        {
            get
            {
                // A new two-element array is built on each read, so a caller that edits it does
                // not change later results.
                return new string[] { "982", "983" };
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public unsafe int IsEvalCopy()
        {
            int num;
            try
            {
                num = Module1.avg(this.m_Impl);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return num;
        }

        [HandleProcessCorruptedStateExceptions]
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsProductLicensed()
        {
            bool flag;
            try
            {
                flag = Module1.ave(this.m_Impl);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return flag;
        }

        [HandleProcessCorruptedStateExceptions]
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsProductSbsLicensed()
        {
            bool flag;
            try
            {
                flag = Module1.avf(this.m_Impl);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return flag;
        }

        [HandleProcessCorruptedStateExceptions]
        public unsafe void SetEvalDays(int days)
        {
            try
            {
                // The day count is passed through as given, with no range check on the managed
                // side.
                Module1.avj(this.m_Impl, days);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public unsafe void StartEval()
        {
            try
            {
                Module1.avh(this.m_Impl);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        public unsafe int DeleteLicense()
        {
            int num;
            try
            {
                num = Module1.avl(this.m_Impl);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return num;
        }

        public unsafe string GetLicenseSerialNumber()
        {
            string serial;
            try
            {
                // The string constructor copies the native characters up to their terminating null
                // into a new managed string.
                serial = new string(Module1.avd(this.m_Impl));
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return serial;
        }
    }
}
