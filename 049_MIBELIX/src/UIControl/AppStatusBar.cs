using System.Drawing;
using System.Windows.Forms;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// The main window's status bar: the running task, then its completion, a warning or a
    /// message.
    /// </summary>
    public class AppStatusBar : StatusStrip
    {
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        public AppStatusBar()
        {
            statusLabel.Name = "statusLabel";
            // Spring lets the label take all free width of the strip.
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            Items.Add(statusLabel);
        }

        public string StatusText
        {
            get { return statusLabel.Text; }
        }

        public void StartTask(string task)
        {
            // A task shows its text with no icon.
            Show(task, null);
        }

        public void TaskComplete(string task)
        {
            // Clears only if the label still shows this task; a warning or a later task shown
            // since then stays.
            if (statusLabel.Text == task)
                Clear();
        }

        public void DisplayWarning(string warning)
        {
            // A new bitmap is made from the system icon on every call.
            Show(warning, SystemIcons.Warning.ToBitmap());
        }

        public void DisplayMessage(string message)
        {
            Show(message, SystemIcons.Information.ToBitmap());
        }

        public void Clear()
        {
            Show(string.Empty, null);
        }

        private void Show(string text, Image image)
        {
            statusLabel.Text = text;
            statusLabel.Image = image;
        }
    }
}
