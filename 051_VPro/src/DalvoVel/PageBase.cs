/*
 * Base form for pages that are embedded in another control instead of shown as their own windows.
 * It keeps the connection that subclasses share, fixes the back color and borderless style, and
 * redeclares those two properties without setters. VolumesChanged and JobsChanged do nothing here,
 * so subclasses override them to react.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;

namespace VPro.DalvoVel
{
	/// <summary>
	/// Summary description for PageBase.
	/// </summary>
	public class PageBase : Form
	{
		#region Member Variables
		/// <summary>
		/// The Protector property reads through m_Connection, not this field.
		/// </summary>
		protected IProtectorAuto m_Protector = null;
		protected VProConnection m_Connection = null;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructors
        public PageBase()
		{
			InitializeComponent();
            InitUnchangeableProperties();
		}

        /// <summary>
        /// Writes through base because the redeclared properties below have no setters.
        /// </summary>
        private void InitUnchangeableProperties()
        {
            base.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        }

		/// <summary>
		/// TopLevel must be false before the form is added to another control's Controls, because
		/// WinForms does not let a top-level control have a parent.
		/// </summary>
		public PageBase(Control container, VProConnection vProConn)
		{
			InitializeComponent();
            InitUnchangeableProperties();
			m_Connection = vProConn;
            TopLevel = false;
            if (container != null)
            {
                container.Controls.Add(this);
            }
            this.Dock = DockStyle.Fill;
		}
        #endregion

        #region Private methods
        /// <summary>
        /// Returns false when there is no connection; otherwise IsConnected is read after
        /// ValidateConnection has run.
        /// </summary>
        protected bool ValidateConnection()
        {
            if (m_Connection != null)
            {
                this.Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                this.Cursor = Cursors.Default;
                return m_Connection.IsConnected;
            }

            return false;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Hiding with a get-only property blocks setting BackColor through a PageBase reference,
        /// though a Form reference still reaches the base setter.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
        }

        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            get
            {
                return base.FormBorderStyle;
            }
        }

		[Browsable(false)]
		public virtual IProtectorAuto Protector
		{
			get
			{
                // Gives null instead of failing when no connection is set.
                if (m_Connection == null)
                {
                    return null;
                }

                return m_Connection.Protector;
			}
			

		}

		[Browsable(false)]
		public virtual VProConnection Connection
		{
			get
			{
				return m_Connection;
			}

			set
			{
				m_Connection = value;
			}
		}

        #endregion

        #region overrides
        public virtual void VolumesChanged()
        {
        }

        public virtual void JobsChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PageBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(682, 562);
            this.Name = "BasePage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
