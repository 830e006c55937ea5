/*
 * Declares COM interop bindings for an unmanaged component that opens a SharePoint site's database
 * store and walks its objects. A reader is created through its coclass and opened once with the
 * database and metadata locations. It is then enumerated with a find-first, find-next, find-close
 * sequence that returns object handles. Each handle exposes metadata getters and an open, read,
 * close sequence for streaming its content, which SharePointManager and ManagedSharePointObject
 * wrap for managed callers.
 */
namespace ELNETEC.SharePoint.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members of this dual interface are bound by vtable slot in declaration order, so reordering
    /// or inserting members changes which native method a call reaches; DispId values only govern
    /// late-bound dispatch.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("0C832138-3F2F-401D-A763-1F01251A64CD")]
    public interface ISharePointDatabaseReader
    {
        /// <summary>
        /// Must succeed before any find call; SharePointManager checks that each string is
        /// non-empty and passes its SharePointVersion value cast to int as the last argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string dbName, [In, MarshalAs(UnmanagedType.BStr)] string dbMdfFullPath, [In, MarshalAs(UnmanagedType.BStr)] string dbMetaDataFolder, [In, MarshalAs(UnmanagedType.BStr)] string dbMetaDataFile, [In] int isV3);
        /// <summary>
        /// Starts an enumeration under the given path and returns its first object, or null;
        /// SharePointManager passes 1 as the flag.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SharePointObject FindFirstSpsObject([In, MarshalAs(UnmanagedType.Struct)] ref object fullPath, [In] uint flag);
        /// <summary>
        /// Returns the next object of the current enumeration; callers loop until it returns null.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SharePointObject FindNextSpsObject();
        /// <summary>
        /// SharePointManager calls this in a finally block after each enumeration, including when a
        /// find call throws.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FindSpsObjectClose();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SharePointObject GetSpsObject([In, MarshalAs(UnmanagedType.BStr)] string objectFullPath);
    }

    /// <summary>
    /// The CoClass attribute lets C# code apply new to this interface type and get a
    /// SharePointDatabaseReaderClass instance.
    /// </summary>
    [ComImport]
    [CoClass(typeof(SharePointDatabaseReaderClass)), Guid("0C832138-3F2F-401D-A763-1F01251A64CD")]
    public interface SharePointDatabaseReader : ISharePointDatabaseReader
    {
    }

    /// <summary>
    /// This GUID is the class identifier used to create the native object; SharePointManager
    /// instantiates this class directly.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("D63F2B86-3298-4FE7-97CD-83B5A9CCDA5A"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    internal class SharePointDatabaseReaderClass : ISharePointDatabaseReader, SharePointDatabaseReader
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string dbName, [In, MarshalAs(UnmanagedType.BStr)] string dbMdfFullPath, [In, MarshalAs(UnmanagedType.BStr)] string dbMetaDataFolder, [In, MarshalAs(UnmanagedType.BStr)] string dbMetaDataFile, [In] int isV3);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SharePointObject FindFirstSpsObject([In, MarshalAs(UnmanagedType.Struct)] ref object fullPath, [In] uint flag);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SharePointObject FindNextSpsObject();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindSpsObjectClose();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SharePointObject GetSpsObject([In, MarshalAs(UnmanagedType.BStr)] string objectFullPath);
    }

    /// <summary>
    /// As with the reader interface, member order here defines the vtable layout.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("E736B88F-1690-4FA6-9639-1EE7EC81A40F")]
    public interface ISharePointObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Open();
        /// <summary>
        /// ManagedSharePointObject casts the result to a string array and takes its last element as
        /// the name, returning an empty string otherwise; FolderPathHierarchy returns it uncast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Name();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        DateTime ModificationTime();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        long Size();
        /// <summary>
        /// The managed wrappers treat any nonzero value as a folder.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        uint IsFolder();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        uint Type();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        uint ServerTemplate();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        /// <summary>
        /// Fills the buffer starting at the referenced byte and returns the count;
        /// SharePointFile.CopyTo passes the first element of a 16384-byte array, stops when it
        /// returns 0, and brackets the loop with Open and Close.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        uint Read([In] uint sizeIn, [In, Out] ref byte buffer);
        /// <summary>
        /// CopyTo does nothing for an object where this returns zero or less.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        int IsRetrievable();
    }

    [CoClass(typeof(SharePointObjectClass))]
    [ComImport, Guid("E736B88F-1690-4FA6-9639-1EE7EC81A40F")]
    public interface SharePointObject : ISharePointObject
    {
    }

    [ClassInterface(ClassInterfaceType.None), Guid("A2BA7908-EF1A-43C8-8D6B-67CD4AE52D1D"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SharePointObjectClass : SharePointObject, ISharePointObject
    {
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint IsFolder();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int IsRetrievable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern DateTime ModificationTime();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Name();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern uint Read([In] uint sizeIn, [In, Out] ref byte buffer);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint ServerTemplate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern long Size();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern uint Type();
    }
}
