using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using VProAuto;
using VProObj;
using VProScheduler;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Base for restore-point panels hosted in a wizard page; the virtual members default to no-op,
    /// null or true, so subclasses override only what they use.
    /// </summary>
    public class UCtrlRecPointBase : SymUserControl
    {
        /// <summary>
        /// The VPro Connection from the RecoveryPoint (small) GUI
        /// </summary>
        public VProConnection MConnection;

        /// <summary>
        /// The variable that tells if this control takes the required size
        /// </summary>
        private bool m_RequiredMinimumSize;

        /// <summary>
        /// The date picker from the Graphical view
        /// </summary>
        public UCtrlDateTimePickerEx m_dateTimePicker;

        /// <summary>
        /// variable stores the size of the span while creating a rp
        /// </summary>
        protected int m_iSpanSizeMB;

       /// <summary>
        /// Variable says image is an encrypted image or not
        /// </summary>
        protected eIMAGE_ENCRYPTION m_Encryption;

        /// <summary>
        /// Containes the encryption key password
        /// </summary>
        protected System.Security.SecureString m_Password = new System.Security.SecureString();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Occurs the RecPointSelected event of the RecoveryPointExpressPage page.
        /// </summary>
        public event EventHandler RecoveryPointSelected;
        /// <summary>
        /// Occurs the RecPointUnselected event of the RecoveryPointExpressPage page.
        /// </summary>
        public event EventHandler RecoveryPointUnselected;

        /// <summary>
        /// Constructor
        /// </summary>
        public UCtrlRecPointBase()
            : this(null, null)
        {
        }

        /// <summary>
        /// Gets or Sets whether this control receives the required minimum height
        /// </summary>
        public bool RequiredMinimumSize
        {
            get
            {
                return m_RequiredMinimumSize;
            }
            set
            {
                m_RequiredMinimumSize = value;
            }
        }

        /// <summary>
        /// constructor that takes a VProConnection and a date timpicker control
        /// </summary>
        /// <param name="connection">the VProConnection</param>
        /// <param name="dateTimePicker">a date timepicker control</param>
        public UCtrlRecPointBase(VProConnection connection, UCtrlDateTimePickerEx dateTimePicker)
        {
            InitializeComponent();

            // Either argument may be null, as the parameterless constructor passes null for both.
            MConnection = connection;
            m_dateTimePicker = dateTimePicker;
        }

        /// <summary>
        /// The base keeps only the connection; recPoints and selIndex are ignored here and left to
        /// subclasses.
        /// </summary>
        public virtual void InitializePage(VProConnection connection, ArrayList recPoints, int selIndex)
        {
            MConnection = connection;
        }

        public virtual void OnEdit()
        {
        }

        /// <summary>
        /// Returns null in the base, so callers must handle having no selection.
        /// </summary>
        public virtual RestorePointItem SelectedItem
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Checks whether the next button must be enabled.
        /// </summary>
        protected virtual bool CheckNextEnabled()
        {
            // Defaults to true, so a subclass that does not override it leaves Next always
            // enabled.
            return true;
        }

        public virtual void UpdateInfo()
        {
        }

        public virtual void Activated()
        {
        }

        public virtual void DatePickerValueChanged()
        {
        }

        protected void FireSelected()
        {
            // Copy-free null check; with no subscribers the event is simply skipped.
            if (RecoveryPointSelected != null)
                RecoveryPointSelected(this, EventArgs.Empty);
        }

        protected void FireUnselected()
        {
            if (RecoveryPointUnselected != null)
                RecoveryPointUnselected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Searches only the direct parent and the grandparent for the wizard page; a deeper
        /// nesting, or no parent yet, leaves the button untouched without error.
        /// </summary>
        public void UpdateNextButtonState()
        {
            // Get the wiz page parent (if there is one). We don't know if we're inside a panel control
            // or what, so we have to work around that.
            if (Parent is RandomAccessOrWizardBasePage)
            {
                // Enable and disable are both written, so Next always reflects the current
                // CheckNextEnabled result.
                RandomAccessOrWizardBasePage wizParent = (RandomAccessOrWizardBasePage)Parent;

                // We're going to enable other wiz pages based on this page, so if our state is enabled
                // then tell the wiz page to enable next.
                if (CheckNextEnabled())
                    wizParent.EnableButtonNext = true;
                else
                    wizParent.EnableButtonNext = false;

                // call update buttons only if wiz parent exists
                if (wizParent.WizParent != null)
                    wizParent.WizParent.UpdatePageButtons();
            }
            else if ((Parent != null) && (Parent.Parent is RandomAccessOrWizardBasePage))
            {
                // Get the wiz page parent (if there is one). We don't know if we're inside a panel control
                // or what, so we have to work around that.
                RandomAccessOrWizardBasePage wizParent = (RandomAccessOrWizardBasePage)Parent.Parent;

                // We're going to enable other wiz pages based on this page, so if our state is enabled
                // then tell the wiz page to enable next.
                if (CheckNextEnabled())
                    wizParent.EnableButtonNext = true;
                else
                    wizParent.EnableButtonNext = false;

                // call update buttons only if wiz parent exists
                if (wizParent.WizParent != null)
                    wizParent.WizParent.UpdatePageButtons();
            }
        }

        /// <summary>
        /// Any path error, such as an invalid, too long or denied path, yields false instead of
        /// throwing, so false means either missing or unreadable.
        /// </summary>
        public bool CheckFileExists(string filename)
        {
            string fn = filename;
            FileInfo fileInfo;
            try
            {
               // A null or empty name makes the FileInfo constructor throw, which the catch turns
               // into false.
               fileInfo = new FileInfo(fn);
               // Exists is false for a directory, so a folder path reports false.
               if (fileInfo.Exists)
                   return true;
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the same SecureString instance the control holds, not a copy; disposing it
        /// through this property also affects the control.
        /// </summary>
        public System.Security.SecureString Password
        {
            get
            {
               return (m_Password);
            }
        }

        public eIMAGE_ENCRYPTION Encryption
        {
            get
            {
                return m_Encryption;
            }
        }

        public int SpanSizeMB
        {
            get
            {
                return m_iSpanSizeMB;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Only managed designer components are released on explicit disposal; the held password is
        /// not disposed here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCtrlRecPointBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "UCtrlRecPointBase";
            this.Size = new System.Drawing.Size(459, 182);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
