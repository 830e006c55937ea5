/*
 * Owns one unmanaged buffer and frees it with the call that matches how it was allocated, either
 * on Dispose or from the finalizer. Zeroing the pointer after freeing makes repeated disposal do
 * nothing. The implicit conversion lets the wrapper be passed wherever an IntPtr is expected.
 */
using System;

sealed class UnmanagedPointer : IDisposable
{
    private IntPtr m_ptr;
    private AllocMethod m_meth;

    internal UnmanagedPointer(IntPtr ptr, AllocMethod method)
    {
        m_meth = method;
        m_ptr = ptr;
    }

    ~UnmanagedPointer()
    {
        Dispose(false);
    }

    private void Dispose(bool disposing)
    {
        if (m_ptr != IntPtr.Zero)
        {
            if (m_meth == AllocMethod.HGlobal)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(m_ptr);
            }
            else if (m_meth == AllocMethod.CoTaskMem)
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(m_ptr);
            }
            m_ptr = IntPtr.Zero;
        }
        if (disposing)
        {
            GC.SuppressFinalize(this);
        }
    }
    public void Dispose()
    {
        Dispose(true);
    }
    public static implicit operator IntPtr(UnmanagedPointer ptr)
    {
        return ptr.m_ptr;
    }
}
