/*
 * Wraps pointers to native mailbox objects in managed, remotable classes, so that callers in
 * another AppDomain can walk a mail store through a chain of objects. An EdbEngine hands out
 * ManagedMailbox objects, which hand out ManagedFolder objects, which hand out subfolders and
 * ManagedMailMessage objects, which hand out ManagedAttachment objects, and an attachment can in
 * turn yield a ManagedMailMessage. Each Get method creates an empty wrapper, passes its own
 * pointer and the new wrapper's m_Impl to a Module1 routine, writes the returned code into the
 * caller's ShimError, and returns the wrapper whatever that code was. Every property and method
 * reads its value through the same pointer, and Dispose clears it.
 */
using System;
using System.Linq;

namespace ShimLibrary
{
    public partial class ManagedAttachment : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// The one native pointer this wrapper holds; every getter below passes it to Module1, and
        /// after Dispose it is null, so later reads pass null along.
        /// </summary>
        public unsafe CNativeAttachment* m_Impl;

        /// <summary>
        /// Passes the pointer with 1u to Module1.cwv, then sets the field to null, so a second call
        /// finds null and skips the native call.
        /// </summary>
        private unsafe void ReleaseImpl()
        {
            if (m_Impl != null)
            {
                CNativeAttachment* ptr;
                void* val;
                if ((ptr = m_Impl) != null)
                {
                    val = Module1.cwv(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                // Clearing the field after the native call is what makes repeated Dispose calls
                // harmless on the managed side.
                m_Impl = null;
            }
        }

        //
        // Summary:
        //     Overrides the System.MarshalByRefObject.InitializeLifetimeService() method to
        //     ensure this object's lifetime is infinite until the user disposes of this object.
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            // A lease's timing properties can only be changed while it is still in the Initial
            // state, which is why the state is checked before the lease time is set to zero.
            System.Runtime.Remoting.Lifetime.ILease lease = null;
            lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        public unsafe string Name
        {
            get
            {
                // Copies the text the native side returns into a new managed string, so the
                // caller's string does not depend on the native buffer afterwards.
                return new string(Module1.cvw(m_Impl));
            }
        }

        public unsafe ulong Size
        {
            get
            {
                // Attachment size comes back as an unsigned 64-bit value, unlike
                // ManagedMailMessage.Size, which is an int.
                return Module1.cvx(m_Impl);
            }
        }

        public unsafe bool IsHidden
        {
            // MarshalAs U1 makes the bool travel as a single byte, and the same pattern is used on
            // every bool member in this namespace.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return Module1.cew(m_Impl);
            }
        }

        public unsafe bool IsSupported
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return Module1.cex(m_Impl);
            }
        }

        public unsafe bool IsEmailMessage
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return Module1.cey(m_Impl);
            }
        }

        /// <summary>
        /// The message wrapper is created first so that its m_Impl can be handed to Module1.cez;
        /// the caller must check errorHandler.m_errorCode before trusting the returned object.
        /// </summary>
        public unsafe ManagedMailMessage GetAttachedMessage(ref ShimError errorHandler)
        {
            ManagedMailMessage message = null;
            message = new ManagedMailMessage();
            errorHandler.m_errorCode = Module1.cez(m_Impl, message.m_Impl);
            // The message is returned even when the error code reports a failure, so a null check
            // on the result is not enough to detect errors.
            return message;
        }

        //
        // Summary:
        //     Releases the native object when called from Dispose().
        //
        // Parameters:
        //   disposing:
        //     true when called from Dispose(); false does nothing.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // With false nothing is released here, because this class has no finalizer path of its
            // own.
            if (disposing)
            {
                ReleaseImpl();
            }
        }
        //
        // Summary:
        //     Releases the unmanaged resources used by the MarshalByRefObject.
        public void Dispose()
        {
            Dispose(true);
            // Because Dispose(true) has already done the release, the finalizer is suppressed for
            // this object.
            System.GC.SuppressFinalize(this);
        }
    }
    public partial class ManagedMailMessage : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// The native message pointer; GetAttachment and every string and number property below
        /// read through it.
        /// </summary>
        public unsafe CNativeMailMessage* m_Impl;

        //
        // Summary:
        //     Overrides the System.MarshalByRefObject.InitializeLifetimeService() method to
        //     ensure this object's lifetime is infinite until the user disposes of this object.
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = null;
            lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// Same release sequence as ManagedAttachment, passing the pointer and 1u to Module1.cwx
        /// before clearing the field.
        /// </summary>
        private unsafe void ReleaseImpl()
        {
            if (m_Impl != null)
            {
                CNativeMailMessage* ptr;
                void* val;
                if ((ptr = m_Impl) != null)
                {
                    val = Module1.cwx(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                m_Impl = null;
            }
        }

        /// <summary>
        /// bFirst is forwarded unchanged to Module1.cfa; the managed object stores no position, so
        /// any stepping from one attachment to the next is kept by the native side. The caller owns
        /// the returned ManagedAttachment and must dispose of it.
        /// </summary>
        public unsafe ManagedAttachment GetAttachment([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFirst, ref ShimError errorHandler)
        {
            ManagedAttachment attachment = null;
            attachment = new ManagedAttachment();
            errorHandler.m_errorCode = Module1.cfa(m_Impl, bFirst, attachment.m_Impl);
            return attachment;
        }

        public unsafe bool IsSupported
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return Module1.cvz(m_Impl);
            }
        }

        public unsafe string From
        {
            get
            {
                // From, To, Subject and HtmlContent all follow the same pattern: each get makes a
                // fresh native call and copies the result into a new string, so reading a property
                // twice costs two calls.
                return new string(Module1.cwb(m_Impl));
            }
        }

        public unsafe string To
        {
            get
            {
                return new string(Module1.cwa(m_Impl));
            }
        }

        public unsafe string Subject
        {
            get
            {
                return new string(Module1.cwc(m_Impl));
            }
        }

        public unsafe int Size
        {
            get
            {
                // Message size is an int here, while Mailbox.Size and Attachment.Size are ulong,
                // so callers summing sizes across types must convert.
                return Module1.cwd(m_Impl);
            }
        }

        public unsafe bool HasAttach
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return Module1.cwg(m_Impl);
            }
        }

        public unsafe int Severity
        {
            get
            {
                return Module1.cwh(m_Impl);
            }
        }

        public unsafe string HtmlContent
        {
            get
            {
                return new string(Module1.cfc(m_Impl));
            }
        }


        //
        // Summary:
        //     Releases the native object when called from Dispose().
        //
        // Parameters:
        //   disposing:
        //     true when called from Dispose(); false does nothing.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseImpl();
            }
        }
        //
        // Summary:
        //     Releases the unmanaged resources used by the MarshalByRefObject.
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    public partial class ManagedFolder : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Native folder pointer, read by the subfolder and message lookups and by the Name and
        /// MsgCount getters.
        /// </summary>
        public unsafe CNativeFolder* m_Impl;

        /// <summary>
        /// Passes the pointer with 1u to Module1.cwz and then nulls the field, matching the other
        /// wrappers' release steps.
        /// </summary>
        private unsafe void ReleaseImpl()
        {
            if (m_Impl != null)
            {
                CNativeFolder* ptr;
                void* val;
                if ((ptr = m_Impl) != null)
                {
                    val = Module1.cwz(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                m_Impl = null;
            }
        }

        //
        // Summary:
        //     Overrides the System.MarshalByRefObject.InitializeLifetimeService() method to
        //     ensure this object's lifetime is infinite until the user disposes of this object.
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = null;
            lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// Subfolders come back as new ManagedFolder wrappers filled through Module1.cfk, so the
        /// same folder type serves for every level of the tree.
        /// </summary>
        public unsafe ManagedFolder GetSubFolder([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFirst, ref ShimError errorHandler)
        {
            ManagedFolder folder = null;
            folder = new ManagedFolder();
            errorHandler.m_errorCode = Module1.cfk(m_Impl, bFirst, folder.m_Impl);
            return folder;
        }

        /// <summary>
        /// Messages in this folder are fetched one wrapper at a time through Module1.cfl, with
        /// bFirst forwarded as given and the result code written into errorHandler.
        /// </summary>
        public unsafe ManagedMailMessage GetMailMessage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFirst, ref ShimError errorHandler)
        {
            ManagedMailMessage message = null;
            message = new ManagedMailMessage();
            errorHandler.m_errorCode = Module1.cfl(m_Impl, bFirst, message.m_Impl);
            return message;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool CancelRestore()
        {
            // The bool comes straight from Module1.cwj for this folder's pointer; nothing on the
            // managed side changes.
            return Module1.cwj(m_Impl);
        }

        public unsafe string Name
        {
            get
            {
                return new string(Module1.cwk(m_Impl));
            }
        }

        public unsafe int MsgCount
        {
            get
            {
                // Each read of MsgCount makes a new native call rather than using a cached count.
                return Module1.cwl(m_Impl);
            }
        }


        //
        // Summary:
        //     Releases the native object when called from Dispose().
        //
        // Parameters:
        //   disposing:
        //     true when called from Dispose(); false does nothing.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseImpl();
            }
        }
        //
        // Summary:
        //     Releases the unmanaged resources used by the MarshalByRefObject.
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    public partial class ManagedMailbox : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Native mailbox pointer, the source for GetFolder and for the account and size
        /// properties.
        /// </summary>
        public unsafe CNativeMailbox* m_Impl;

        /// <summary>
        /// Same release steps as the other wrappers, here with Module1.cxb.
        /// </summary>
        private unsafe void ReleaseImpl()
        {
            if (m_Impl != null)
            {
                CNativeMailbox* ptr;
                void* val;
                if ((ptr = m_Impl) != null)
                {
                    val = Module1.cxb(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                m_Impl = null;
            }
        }

        //
        // Summary:
        //     Overrides the System.MarshalByRefObject.InitializeLifetimeService() method to
        //     ensure this object's lifetime is infinite until the user disposes of this object.
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = null;
            lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// Top-level folders of this mailbox are returned as ManagedFolder wrappers; from there
        /// GetSubFolder walks deeper levels.
        /// </summary>
        public unsafe ManagedFolder GetFolder([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFirst, ref ShimError errorHandler)
        {
            ManagedFolder folder = null;
            folder = new ManagedFolder();
            errorHandler.m_errorCode = Module1.cfn(m_Impl, bFirst, folder.m_Impl);
            return folder;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool CancelRestore()
        {
            // Mirrors ManagedFolder.CancelRestore, but passes the mailbox pointer to Module1.cwn
            // instead.
            return Module1.cwn(m_Impl);
        }

        public unsafe string UserName
        {
            get
            {
                return new string(Module1.cwo(m_Impl));
            }
        }

        public unsafe string FullName
        {
            get
            {
                return new string(Module1.cwp(m_Impl));
            }
        }

        public unsafe ulong Size
        {
            get
            {
                return Module1.cwq(m_Impl);
            }
        }

        public unsafe uint TotalItems
        {
            get
            {
                // TotalItems is unsigned 32-bit, while MsgCount on a folder is a signed int.
                return Module1.cwr(m_Impl);
            }
        }

        //
        // Summary:
        //     Releases the native object when called from Dispose().
        //
        // Parameters:
        //   disposing:
        //     true when called from Dispose(); false does nothing.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseImpl();
            }
        }
        //
        // Summary:
        //     Releases the unmanaged resources used by the MarshalByRefObject.
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    public partial class EdbEngine : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Root pointer of the chain; GetMailBox and Subject both read through it, and both release
        /// paths clear it.
        /// </summary>
        public unsafe CMailBrowser* m_pMailBrowser;

        /// <summary>
        /// Used on the Dispose path: passes the browser pointer with 1u to Module1.cxd, then clears
        /// the field so a later call does nothing.
        /// </summary>
        private unsafe void ReleaseMailBrowser()
        {
            if (m_pMailBrowser != null)
            {
                CMailBrowser* ptr;
                void* val;
                if ((ptr = m_pMailBrowser) != null)
                {
                    val = Module1.cxd(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                m_pMailBrowser = null;
            }
        }

        //
        // Summary:
        //     Overrides the System.MarshalByRefObject.InitializeLifetimeService() method to
        //     ensure this object's lifetime is infinite until the user disposes of this object.
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = null;
            lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        /// <summary>
        /// Used when Dispose(false) is called; it performs the same steps as ReleaseMailBrowser,
        /// including the same Module1.cxd call with 1u.
        /// </summary>
        private unsafe void FinalizeMailBrowser()
        {
            if (m_pMailBrowser != null)
            {
                CMailBrowser* ptr;
                void* val;
                if ((ptr = m_pMailBrowser) != null)
                {
                    val = Module1.cxd(ptr, 1u);
                }
                else
                {
                    val = null;
                }

                m_pMailBrowser = null;
            }
        }

        /// <summary>
        /// Starting point for the walk: each ManagedMailbox returned here leads to folders,
        /// messages and attachments, and every one of those wrappers must be disposed separately.
        /// </summary>
        public unsafe ManagedMailbox GetMailBox([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFirst, ref ShimError errorHandler)
        {
            ManagedMailbox mailbox = null;
            mailbox = new ManagedMailbox();
            // The result code from Module1.cfu replaces whatever code errorHandler held before, so
            // callers should check it after each call.
            errorHandler.m_errorCode = Module1.cfu(m_pMailBrowser, bFirst, mailbox.m_Impl);
            return mailbox;
        }

        public unsafe string Subject
        {
            get
            {
                return new string(Module1.cfv(m_pMailBrowser));
            }
        }


        //
        // Summary:
        //     Releases the native mail browser.
        //
        // Parameters:
        //   disposing:
        //     true when called from Dispose(); false when finalizing.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Unlike the other four wrappers, both the true and the false branch release the
            // native browser here; the two paths differ only in which helper they call.
            if (disposing)
            {
                ReleaseMailBrowser();
            }
            else
            {
                FinalizeMailBrowser();
            }
        }
        //
        // Summary:
        //     Releases the unmanaged resources used by the MarshalByRefObject.
        public void Dispose()
        {
            // Dispose(true) runs before SuppressFinalize, so the release has finished before
            // finalization is turned off for this object.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
