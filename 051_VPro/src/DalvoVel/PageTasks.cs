using System.Windows.Forms;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
    /// <summary>
    /// The Tasks page: hosts the tasks pane (back up, recover, convert) and hands it the connection.
    /// </summary>
    public class PageTasks : PageBase
    {
        public readonly PaneTasks paneTasks = new PaneTasks();

        public PageTasks(Control container, VProConnection vProConn) : base(container, vProConn)
        {
            Text = Resources.StringTable.GetString("TILE_TASKS");
            paneTasks.Dock = DockStyle.Fill;
            Controls.Add(paneTasks);
            Connection = vProConn;
        }

        public override VProConnection Connection
        {
            set
            {
                base.Connection = value;
                paneTasks.Connection = value;
            }
        }
    }
}
