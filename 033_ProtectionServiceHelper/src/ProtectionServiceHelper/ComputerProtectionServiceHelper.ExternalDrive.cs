using VProObj;

namespace ProtectionServiceHelper
{
    partial class ComputerProtectionServiceHelper
    {
        /// <summary>
        /// An external volume shows its drive name in brackets, as GetProblemMessage does.
        /// </summary>
        private string GetExternalDriveDisplayText(Volume volume)
        {
            IExternalDrive drive = volume as IExternalDrive;
            if (drive != null && !string.IsNullOrEmpty(drive.Name))
            {
                return "[" + drive.Name + "]";
            }

            return string.IsNullOrEmpty(volume.DisplayName) ? volume.DisplayName : volume.DisplayName.Trim();
        }
    }
}
