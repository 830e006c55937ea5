// Stand-in for the backup engine's COM automation library "ObjectPicker" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ObjectPicker
{
    /// <summary>The kinds of directory object the picker selects.</summary>
    public enum ObjectType
    {
        Users = 1,
        Groups = 2,
        Computers = 4
    }

    public interface IObjectPick
    {
        string Select(object a0, object a1);
    }

    [ComImport, Guid("6468b4c0-b90e-ac5d-cfe8-f2014012a43d"), CoClass(typeof(ObjectPickClass))]
    public interface ObjectPick : IObjectPick
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ObjectPickClass : ObjectPick
    {
        public string Select(object a0, object a1) { return default; }
    }

}
