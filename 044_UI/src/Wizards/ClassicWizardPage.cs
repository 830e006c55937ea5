using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;

namespace UI.Wizards
{
	/// <summary>
	/// This is the base page for use in a RandomAccessDialog in a classic wizard style.
	/// </summary>
	public class ClassicWizardPage : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// This stays null unless the designer adds components; Dispose checks for null before
		/// using it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes the page at runtime.
		/// </summary>
		public ClassicWizardPage()
		{
			InitializeComponent();

			// Every field is reset before the theme color is applied, so a subclass starts with a
			// clean page whose title and group are empty rather than null.
			isDirty			= false;
			dialogParent	= null;
			enablePage		= false;
			pageTitle		= string.Empty;
			pageGroup		= string.Empty;
			validateOnPageExit = false;
			// This runs after InitializeComponent, so the theme color replaces the designer's
			// Window background.
			this.BackColor = UI.Themes.Enterprise.Wizards.BackColor;
		}

		#region Designer-exposed properties hidden to avoid problems with projects that subclass this user control

		/// <summary>
		/// Gets or sets whether to enable this page for user input.
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("Whether to enable this page for user input."),
		Browsable(false)
		]
		public override bool PageEnabled
		{
			get { return base.PageEnabled; }
			set { base.PageEnabled = value; }
		}

		/// <summary>
		/// Gets or sets for retrieving or specifying the title of this page of the dialog box - 
		/// this title is displayed in the page list at the left of the dialog.
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("This title is displayed in the page list at the left of the dialog."),
		Browsable(false)
		]
		public override string PageTitle
		{
			get { return base.PageTitle; }
			set { base.PageTitle = value; }
		}
		/// <summary>
		/// Gets or sets the RandomAccessDialog  which contains this RandomAccessOrWizardBasePage.
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage."),
		Browsable(false)
		]
		public RandomAccessDialog DlgParent
		{
			get	{ return base.DlgParent; }
			// The cast only narrows the declared type; a null value passes through as null.
			set { base.DlgParent = (RandomAccessDialog )value; }
		}
		/// <summary>
		/// Gets or sets a string which determines the group which this page belongs to.
		/// Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog .
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog."),
		Browsable(false)
		]
		public string PageGroup
		{
			get	{ return base.PageGroup; }
			set { base.PageGroup = value; }
		}
		/// <summary>
		/// Gets or sets whether the page's ValidatePage method is called to
		/// verify the pages' validity before moving to another dialog page.
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("Determines whether to call the page's Validate method before advancing to another dialog page."),
		Browsable(false)
		]
		public override bool ValidateOnPageExit
		{
			get	{ return base.ValidateOnPageExit; }
			// Passes the value through to the base page, which decides when validation runs.
			set	{ base.ValidateOnPageExit = value; }
		}
		/// <summary>
		/// Gets or sets a flag indicating whether the page contents have been modified.
		/// This property is Hidden here to avoid problems with projects
		/// which use VSPE, but is available at run-time for subclassed user controls.
		/// </summary>
		[
		Category("Dialog Page: Random Access Dialog"),
		Description("Flag indicating whether the page contents have been modified."),
		Browsable(false)
		]
		public bool Dirty
		{
			get { return base.Dirty; }
			set { base.Dirty = value; }
		}
		#endregion Designer-exposed properties hidden to avoid problems with projects that subclass this user control

		#region RandomAccessOrWizardBasePage virtuals
		/// <summary>
		/// Override for going backwards (to previous wizard or access dialog page)
		/// </summary>
		/// <returns> True unless subclassed control vetos.</returns>
		public override bool Back()
		{
			// Returning false vetoes the move; subclasses override this to block leaving the page.
			return true;
		}

		/// <summary>
		/// Override for going forward (to next wizard or access dialog page)
		/// </summary>
		/// <returns> True unless subclassed control vetos.</returns>
		public override bool Next()
		{
			// Returning false keeps the wizard on this page.
			return true;
		}

		/// <summary>
		/// Override for finishing dialog.  
		/// </summary>
		/// <returns> True unless subclassed control vetos.</returns>
		public override bool Finish()
		{
			// Returning false stops the dialog from finishing.
			return true;
		}
		#endregion RandomAccessOrWizardBasePage virtuals
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing && ( components != null) )
			{
				components.Dispose();
			}
			// The base class is always disposed, whether or not there are components.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "ClassicWizardPage";
			this.Size = new System.Drawing.Size(294, 258);
		}
		#endregion
	}
}
