using System.Windows.Forms;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
    /// <summary>
    /// The Tools page: hosts the tools pane (storage, granular restore, copies, recovery disk) and
    /// hands it the connection.
    /// </summary>
    public class PageTools : PageBase
    {
        public readonly PaneTools paneTools = new PaneTools();

        public PageTools(Control container, VProConnection vProConn) : base(container, vProConn)
        {
            Text = Resources.StringTable.GetString("TITLE_PAGETOOLS");
            paneTools.Dock = DockStyle.Fill;
            Controls.Add(paneTools);
            Connection = vProConn;
        }

        public override VProConnection Connection
        {
            set
            {
                base.Connection = value;
                paneTools.Connection = value;
            }
        }
    }
}
