// Stand-in for the backup engine's COM automation library "EasySetupInt" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using VProObj;

namespace EasySetupInt
{
    public interface IEasySetup
    {
        void CalculateBackupData(object protector, ref string results);
        void CallUninstall(object a0);
        string GetBackupLocationPath(object a0);
        string GetDrivesToBackup(object a0);
        bool IsDeleteVolumeAvailable();
        void SetupDeleteVolume();
    }

    [ComImport, Guid("59bff8aa-aa70-f06b-5923-b5582d3da8de"), CoClass(typeof(CEasySetupClass))]
    public interface CEasySetup : IEasySetup
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class CEasySetupClass : CEasySetup
    {
        public void CallUninstall(object a0) { }
        public bool IsDeleteVolumeAvailable() { return default; }
        public void SetupDeleteVolume() { }
    }

}
