using System.Drawing;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests
    {
        [Fact]
        public void AboutShowsItsOkButtonWhichClosesIt()
        {
            Rectangle okBounds = Rectangle.Empty, client = Rectangle.Empty;
            using (SymAbout about = new SymAbout(conn))
            using (Timer timer = new Timer { Interval = 500 })
            {
                Button ok = (Button)about.Controls.Find("btnOk", true)[0];
                // Once shown, where OK lies in the dialog is noted and OK pressed as a user would.
                timer.Tick += delegate
                {
                    // Stopped first so the handler runs only once.
                    timer.Stop();
                    okBounds = about.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle));
                    client = about.ClientRectangle;
                    ok.PerformClick();
                };
                timer.Start();
                // ShowDialog blocks; the tick fires from the dialog's message loop 500 ms after
                // start, and the click closes it.
                about.ShowDialog();
                Assert.False(about.Visible);
            }
            // Checked after closing, with both rectangles in the dialog's client coordinates.
            Assert.True(client.Contains(okBounds), okBounds + " outside " + client);
        }
    }
}
