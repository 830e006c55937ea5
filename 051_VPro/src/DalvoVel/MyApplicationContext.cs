using System.Windows.Forms;

namespace VPro.DalvoVel
{
    /// <summary>
    /// Message loop context of the console: shows the main window, and the thread's loop ends when
    /// that window closes.
    /// </summary>
    public class MyApplicationContext : ApplicationContext
    {
        public MyApplicationContext(MainForm form) : base(form)
        {
            form.Show();
        }
    }
}
