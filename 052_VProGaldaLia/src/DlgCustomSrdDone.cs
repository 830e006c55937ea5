using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Shown by the recovery-disk wizard's finish page when the progress dialog succeeded: what was
    /// made, and the drivers that could not be injected or copied to the driver database.
    /// </summary>
    public class DlgCustomSrdDone : BaseDialog
    {
        public DlgCustomSrdDone(string title, ModifiableSrdSettings settings, List<DriverItem> injectionFailedDrivers, List<DriverItem> copyDDBFailedDrivers)
        {
            Text = title;
            ClientSize = new Size(460, 260);
            ContentArea.Size = new Size(460, 220);
            BaseButtonBar.Location = new Point(0, 220);
            BaseButtonBar.Size = new Size(460, 40);

            // The opening message depends on whether the run configured LightsOut or made a
            // recovery disk.
            string message = Resources.StringTable.GetString(settings.IsConfiguringLightsOut ? "UIM_MSG_LOR_DONE" : "UIM_MSG_SRD_DONE");
            message += ListDrivers("UIM_LABEL_DRIVERS_INJECTION_FAILED", injectionFailedDrivers);
            message += ListDrivers("UIM_LABEL_DRIVERS_COPY_DDB_FAILED", copyDDBFailedDrivers);

            TextBox tbMessage = new TextBox();
            tbMessage.Multiline = true;
            tbMessage.ReadOnly = true;
            tbMessage.ScrollBars = ScrollBars.Vertical;
            tbMessage.Location = new Point(12, 12);
            tbMessage.Size = new Size(436, 196);
            tbMessage.Text = message;
            ContentArea.Controls.Add(tbMessage);

            Button btnClose = new Button();
            btnClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
            btnClose.Location = new Point(372, 8);
            btnClose.DialogResult = DialogResult.OK;
            BaseButtonBar.Controls.Add(btnClose);
            AcceptButton = btnClose;
            // Close is both the accept and the cancel button, so Enter and Esc both close with OK.
            CancelButton = btnClose;
        }

        /// <summary>
        /// A null or empty list adds nothing. Otherwise it adds a blank line, the heading, and one
        /// tab-indented line per driver from its ToString.
        /// </summary>
        private static string ListDrivers(string headingKey, List<DriverItem> drivers)
        {
            if (drivers == null || drivers.Count == 0)
                return string.Empty;
            string text = "\r\n\r\n" + Resources.StringTable.GetString(headingKey) + "\r\n";
            foreach (DriverItem driver in drivers)
                text += "\t" + driver.ToString() + "\r\n";
            return text;
        }
    }
}
