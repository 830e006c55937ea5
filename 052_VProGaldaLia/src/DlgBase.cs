using System.ComponentModel;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Empty dialog on top of BaseDialog, meant to be derived from or used as a template by other
	/// dialogs.
	/// </summary>
	public class DlgBase : BaseDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgBase() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Has no controls of its own to localize; the override exists because BaseDialog needs
		/// one.
		/// </summary>
		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Text = "DlgBase";

		}
		#endregion
	}
}
