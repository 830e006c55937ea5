// Stand-in for the backup engine's COM automation library "VProProgress" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using VProObj;
using VProAuto;

namespace VProProgress
{
    public interface IProgressDlg
    {
        void RunConvertImageJob(object a0, object a1, object a2, object a3, object a4, object a5);
        void RunJob2(object a0, object a1, object a2, object a3, object a4, object a5, object a6);
        void ShowProgress2(object a0, object a1, object a2, object a3, object a4);
    }

    [ComImport, Guid("9315b10f-c62f-7e9f-7578-45f084546eba"), CoClass(typeof(ProgressDlgClass))]
    public interface ProgressDlg : IProgressDlg
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ProgressDlgClass : ProgressDlg
    {

    }

}
