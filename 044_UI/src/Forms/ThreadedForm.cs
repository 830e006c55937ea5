using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using UI.Forms;

namespace UI.Forms
{
    /// <summary>
    /// Summary description for ThreadedForm.
    /// </summary>
    public class ThreadedForm : System.Windows.Forms.Form
    {
        private const int BLOCKING_TIME                 = 1;

        #region private members
        /// <summary>
        /// Static handoff to the new thread; the lock keeps this to one launch at a time.
        /// </summary>
        private static Type tfType                      = null;
        private static ThreadedForm tfForm              = null;
        private static readonly object tfPadlock        = new object();
        private delegate void DelProcessUIData(object userData);
        private DelProcessUIData delProcessUIData;
        private System.ComponentModel.IContainer components;
        #endregion private members

        #region public methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ThreadedForm()
        {
            InitializeComponent();
            InitializeDelegate();
        }

        /// <summary>
        /// formType must be ThreadedForm or derived from it, with a public parameterless
        /// constructor. Otherwise this throws on the form thread, tfForm stays null and LaunchForm
        /// keeps waiting.
        /// </summary>
        private static void ThreadStartUp()
        {
            tfForm = (ThreadedForm)Activator.CreateInstance(tfType);
            // Runs the message loop, and the thread ends when the form closes.
            Application.Run(tfForm);
        }

        private static ThreadedForm LaunchForm(Type formType)
        {
            lock (tfPadlock)
            {
                Thread formThread = new Thread(new ThreadStart(ThreadStartUp));

                tfType = formType;
                formThread.IsBackground = true;
                formThread.SetApartmentState(ApartmentState.STA);
                formThread.Priority = ThreadPriority.BelowNormal;
                formThread.Start();

                // tfForm is set before Application.Run, so this also waits for the window handle
                // that UpdateUI needs to marshal calls onto the form's thread.
                while (tfForm == null || !tfForm.IsHandleCreated)
                {
                    Thread.Sleep(BLOCKING_TIME);
                }

                ThreadNode tn = new ThreadNode(formThread, tfForm);
                tn.FormThread = formThread;

                ThreadMgr.AddThreadNode(tn);

                // Cleared so the next launch waits for its own form.
                tfForm = null;
                tfType = null;
                formThread  = null;

                return tn.Form;
            }
        }

        public static ThreadedForm Launch(Type formType)
        {
            return LaunchForm(formType);
        }

        /// <summary>
        /// Initialize the delegates
        /// </summary>
        private void InitializeDelegate()
        {
            delProcessUIData    = new DelProcessUIData(ProcessUpdateUI);
        }

        /// <summary>
        /// Update form UI
        /// Data passed should be strongly typed and depends upon the type
        /// of form
        /// </summary>
        /// <param name="userData">data</param>
        public void UpdateUI(object userData)
        {
            // Queues ProcessUpdateUI onto the form's thread and returns at once. Exceptions from
            // overrides are raised on the form's thread.
            this.BeginInvoke(delProcessUIData, new object[] { userData });
        }

        /// <summary>
        /// Hides Form.Close only when called through a ThreadedForm reference. It marshals the
        /// close onto the form's thread. If the form is already disposed, Handle throws and the
        /// call does nothing.
        /// </summary>
        public new void Close()
        {
            IntPtr h;
            try
            {
                h = this.Handle;    // ensure exception does not propagate to callers on different thread
                this.BeginInvoke(new MethodInvoker(ProcessCloseForm));
            }
            catch (System.ObjectDisposedException)
            {
            }
        }
        #endregion public methods

        #region private methods
        private void ProcessCloseForm()
        {
            base.Close();
        }
        #endregion private methods

        #region virtual methods
        /// <summary>
        /// Derived classes MUST override this method and process data as deemed
        /// fit for the type of thread form
        /// </summary>
        /// <param name="userData">data to process - derived class should perform
        /// appropriate casting</param>
        protected virtual void ProcessUpdateUI(object userData)
        {
        }

        /// <summary>
        /// Removes the form from ThreadMgr. base.OnClosing is not called, so Closing handlers on
        /// this form are not raised.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            ThreadMgr.KillThread(this);
        }
        #endregion virtual methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThreadedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ThreadedForm";
            this.Text = "ThreadedForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
