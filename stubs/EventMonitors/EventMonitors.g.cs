// Stand-in for the backup engine's COM automation library "EventMonitors" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace EventMonitors
{
    public interface IEventMonitor
    {

    }

    [ComImport, Guid("f54cadad-03f2-9aed-341c-9ebf63630ef7"), CoClass(typeof(AppDetectMonitorClass))]
    public interface AppDetectMonitor
    {
        void AddApplication(object a0);
        object[] ApplicationList { get; set; }
    }

    [ComImport, Guid("05b6371a-bc40-360d-a0d2-e4d3b1ac4626"), CoClass(typeof(AppInstallMonitorClass))]
    public interface AppInstallMonitor
    {

    }

    [ComImport, Guid("7df0ec1a-b2a2-9d84-c40b-bc6e447d9b0d"), CoClass(typeof(DriveChangesMonitorClass))]
    public interface DriveChangesMonitor
    {
        uint ChangeLimitMB { get; set; }
        object DriveLetters { get; set; }
    }

    [ComImport, Guid("8d35bed5-5613-67a6-d466-fa3dfe6f98eb"), CoClass(typeof(OffsiteVolumeMonitorClass))]
    public interface OffsiteVolumeMonitor
    {

    }

    [ComImport, Guid("7a27e6ad-bfe8-350d-d38b-8733342af62a"), CoClass(typeof(PushButtonBackupMonitorClass))]
    public interface PushButtonBackupMonitor
    {

    }

    [ComImport, Guid("2bb18b2d-1222-d20c-218c-5e8365c3d31b"), CoClass(typeof(UserLogoffMonitorClass))]
    public interface UserLogoffMonitor
    {

    }

    [ComImport, Guid("7531da9b-7f23-4edd-0b28-b8a8897b1879"), CoClass(typeof(UserLogonMonitorClass))]
    public interface UserLogonMonitor
    {
        int Delay { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AppDetectMonitorClass : AppDetectMonitor
    {
        public void AddApplication(object a0) { }
        public object[] ApplicationList { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AppInstallMonitorClass : AppInstallMonitor
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class DriveChangesMonitorClass : DriveChangesMonitor
    {
        public uint ChangeLimitMB { get; set; }
        public object DriveLetters { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class OffsiteVolumeMonitorClass : OffsiteVolumeMonitor
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class PushButtonBackupMonitorClass : PushButtonBackupMonitor
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class UserLogoffMonitorClass : UserLogoffMonitor
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class UserLogonMonitorClass : UserLogonMonitor
    {
        public int Delay { get; set; }
    }

}
