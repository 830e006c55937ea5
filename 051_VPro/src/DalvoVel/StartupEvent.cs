using System.Threading;

namespace VPro.DalvoVel
{
    /// <summary>
    /// Tells the tray program, which waits on this named event, that the console's start is over
    /// (main window shown, or the start given up).
    /// </summary>
    public class StartupEvent
    {
        public const string EVENT_NAME = "DalvoVel_StartupEvent";

        public void FireStartupEvent()
        {
            using (EventWaitHandle startup = new EventWaitHandle(false, EventResetMode.ManualReset, EVENT_NAME))
            {
                startup.Set();
            }
        }
    }
}
