using System;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;

namespace BackupExec.SSRSeqDlgs.Telemetry
{
    /// <summary>The kind of message sent: the install message id.</summary>
    public class MessageTypeIT : TelemetryItem
    {
        public MessageTypeIT(string str) { Name = str; }

        public override string GetValue(SharedData sd)
        {
            // Always the same id; the shared data is not read.
            return SSRInstallDefines.TELEMETRY_SSR_INST_MESSAGE_ID;
        }
    }

    /// <summary>The machine's telemetry id, made once and kept under the product key.</summary>
    public class MachineGUIDTI : TelemetryItem
    {
        public MachineGUIDTI(string str) { Name = str; }

        public override string GetValue(SharedData sd)
        {
            CRegOps reg = new CRegOps();
            string id = "";
            // A failed read or an empty value both lead to a new id. Otherwise the stored id is
            // reused, so it stays stable across installs.
            if (reg.ReadRegValue(ref id, SSRInstallDefines.SSR_TELEMETRY_ID, SSRInstallDefines.SSR_KEY) != 0 || id == "")
            {
                // "B" format is the braced GUID, uppercased, e.g. {0A1B...}.
                id = Guid.NewGuid().ToString("B").ToUpper();
                // The write's result is not checked, so the id is returned even if it could not be
                // stored.
                reg.WriteRegValue(id, SSRInstallDefines.SSR_TELEMETRY_ID, SSRInstallDefines.SSR_KEY, RegistryHive.LocalMachine, "");
            }
            // Kept in shared data so other items can send the same id.
            sd.SetString(SSRInstallDefines.TELEMETRY_MID, id);
            return id;
        }
    }

    public class IsPlateform64BitIT : TelemetryItem
    {
        public IsPlateform64BitIT(string str) { Name = str; }

        public override string GetValue(SharedData sd)
        {
            return Environment.Is64BitOperatingSystem ? STRING_TRUE : STRING_FALSE;
        }
    }

    /// <summary>Whether the machine started from UEFI firmware (PEFirmwareType 2).</summary>
    public class MachineUEFI : TelemetryItem
    {
        public MachineUEFI(string str) { Name = str; }

        public override string GetValue(SharedData sd)
        {
            int type = 0;
            // The read's result is ignored. When the value is missing, type stays 0 and the answer
            // is false.
            new CRegOps().ReadRegValue(ref type, "PEFirmwareType", @"SYSTEM\CurrentControlSet\Control");
            return type == 2 ? STRING_TRUE : STRING_FALSE;
        }
    }

    public class PreviousVersion : TelemetryItem
    {
        public PreviousVersion(string str) { Name = str; }

        public override string GetValue(SharedData sd)
        {
            return sd.GetString(SSRInstallDefines.SSR_PREVIOUS_INSTALLED_PRODUCTVERSION);
        }
    }

    /// <summary>A survey answer, as the survey page stored it.</summary>
    public class SurveyIT : TelemetryItem
    {
        private readonly string m_key;

        public SurveyIT(string str, string key) { Name = str; m_key = key; }

        public override string GetValue(SharedData sd)
        {
            // Escaped for use in a URL, e.g. a space becomes %20.
            return Uri.EscapeDataString(sd.GetString(m_key));
        }
    }

    public class NPSSymIT : SurveyIT
    {
        public NPSSymIT(string str) : base(str, SSRInstallDefines.SSR_STRING_SURVEY_SELECTIONLINE1) { }
    }

    public class NPSBEIT : SurveyIT
    {
        public NPSBEIT(string str) : base(str, SSRInstallDefines.SSR_STRING_SURVEY_SELECTIONLINE2) { }
    }

    public class NPSInstallIT : SurveyIT
    {
        public NPSInstallIT(string str) : base(str, SSRInstallDefines.SSR_STRING_SURVEY_SELECTIONLINE3) { }
    }

    public class NPSCommentsIT : SurveyIT
    {
        /// <summary>
        /// The free-text suggestion box.
        /// </summary>
        public NPSCommentsIT(string str) : base(str, SSRInstallDefines.SSR_STRING_SURVEY_SUGGESTIONTEXT) { }
    }
}
