/*
 * Pairs a ThreadedForm with the thread that runs its message loop. ThreadMgr stores these keyed by
 * the form and clears FormThread when the form closes.
 */
using System.Threading;

namespace UI.Forms
{
    /// <summary>
    /// Manages ThreadedForms
    /// </summary>
    internal class ThreadNode
    {
        private ThreadedForm tfForm;
        private Thread tfThread;

        public ThreadNode(Thread tfThread, ThreadedForm tfForm)
        {
            this.tfThread = tfThread;
            this.tfForm = tfForm;
        }

        public ThreadedForm Form
        {
            get { return tfForm; }
            set { tfForm = value; }
        }

        public Thread FormThread
        {
            get { return tfThread; }
            set { tfThread = value; }
        }
    }
}
