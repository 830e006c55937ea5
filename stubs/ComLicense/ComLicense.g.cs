// Stand-in for the backup engine's COM automation library "ComLicense" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ComLicense
{
    public interface IComLicense
    {
        string GetSerialNumber();
        bool SerialNumberIsValid(object a0);
    }

    [ComImport, Guid("da21e2c6-65b8-088c-0a06-e4ac5d0b8cb1"), CoClass(typeof(InstanceClass))]
    public interface Instance : IComLicense
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class InstanceClass : Instance
    {
        public string GetSerialNumber() { return default; }
        public bool SerialNumberIsValid(object a0) { return default; }
    }

}
