/*
 * Shows the outcome of a restore as a grid with one row per file report, a filter list, a details
 * box and an export link. DisplayDialog must be given the report list before the dialog opens,
 * because it puts the list into the binding source that the grid starts on. On load the filter is
 * set to its first entry, which binds the grid to the full list. Picking another filter rebuilds
 * two filtered lists from that same list and shows one of them. Selecting a row shows its
 * description, and export writes whatever rows the grid currently holds.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;

using MIBELIX.UIControl.Properties;

#endregion

namespace MIBELIX.UIControl
{
	/// <summary>
	/// Dialog showing the results of a restore operation.
	/// </summary>
	public class RestoreLogDlg : BaseDialogView
	{
		#region Controls and Data Members
		private System.ComponentModel.IContainer components;

		private Label filterLabel;
		private ComboBox filterComboBox;

		private RichTextBox detailsRichTextBox;
		private Label detailsLabel;
		private DataGridView restoreLogDataGridView;
        private System.Windows.Forms.BindingSource restoreReportListBindingSource;
		private LinkLabel exportLinkLabel;
		private SaveFileDialog saveFileDialog;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewImageColumn severityDataGridViewImageColumn;
		private DataGridViewTextBoxColumn Filename;
		private DataGridViewTextBoxColumn destinationDataGridViewTextBoxColumn;
		/// <summary>
		/// Holds only Error reports, while errorWarningList holds Error and Warning reports.
		/// CreateFilters refills both, and they share report objects with the full list.
		/// </summary>
		private RestoreReportList errorList = new RestoreReportList();
		private RestoreReportList errorWarningList = new RestoreReportList();
        private SaveFileDialog saveFileDialog1;
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public RestoreLogDlg()
		{
            InitializeComponent();
            // Mono's image cell passes an Icon value to Convert.ChangeType and throws while
            // painting; .NET draws the icon. Under Mono the severity icon is handed on as a bitmap.
            if (Type.GetType("Mono.Runtime") != null)
                restoreLogDataGridView.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
                {
                    if (e.Value is Icon)
                    {
                        e.Value = ((Icon)e.Value).ToBitmap();
                        // Marks the value as formatted, so the grid uses the bitmap as it stands.
                        e.FormattingApplied = true;
                    }
                };
		}
		#endregion

		#region Helper Functions
        /// <summary>
        /// All the localizable controls should be added here.
        /// </summary>

        protected override void Localize()
        {
            // We want to show only one button
            this.okButton.Location = this.cancelButton.Location;
            this.cancelButton.Visible = false;

            // Set the text to show
            this.okButton.Text = Resources.OKText;
            this.cancelButton.Text = Resources.CancelText;
        }


        /// <summary>
        /// Displays the dialog box in modal fashion.
        /// </summary>
        /// <param name="reportList">Restore report list for each file process.</param>
        /// <returns>
        /// The result of the dialog.
        /// </returns>
        public DialogResult DisplayDialog(RestoreReportList reportList)
        {
            // The grid is bound to this binding source, so this assignment fills it. CreateFilters
            // later reads the list back from here as a RestoreReportList.
            this.restoreReportListBindingSource.DataSource = reportList;

            DebugController.OutputDebugInfo(reportList.Count.ToString() + " files supplied for restore operation.");
            return this.ShowDialog(this.ParentForm);
        }

        /// <summary>
        /// Both lists are cleared first, so repeated calls add no duplicates, and Success reports
        /// go into neither list. For example, reports Error, Success, Warning give errorList one
        /// entry and errorWarningList two, in their original order.
        /// </summary>
        private void CreateFilters()
        {
            this.errorList.Clear();
            this.errorWarningList.Clear();
            
            foreach (RestoreReport report in this.restoreReportListBindingSource.DataSource as RestoreReportList)
            {
                if (report.SeverityType == ReportSeverity.Error)
                {
                    this.errorList.Add(report);
                    this.errorWarningList.Add(report);
                }
                else if (report.SeverityType == ReportSeverity.Warning)
                {
                    this.errorWarningList.Add(report);
                }
            }
        }
	    #endregion

		#region Event Handlers


        /// <summary>
        /// OnLoad event handler 
        /// Currently used to set values of labels, since we do not have resource initialized in the constructor.
        /// </summary>
        protected override void OnLoad(Object sender, EventArgs e)
        {
            try
            {
                filterComboBox.Items.Clear();
                this.filterComboBox.Items.Add(Resources.AllItems);
                this.filterComboBox.Items.Add(Resources.ErrorsAndWarnings);
                this.filterComboBox.Items.Add(Resources.ErrorsOnly);
                // The items were just cleared, so setting index 0 raises SelectedIndexChanged,
                // which binds the grid to the full list. The order of the items added here must
                // match cases 0, 1 and 2 in OnComboBoxSelectedIndexChanged.
                this.filterComboBox.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

		private void OnDataGridViewSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				this.detailsRichTextBox.Clear();
				// Several rows may be selected, but the loop breaks after the first one, so only
				// one description is shown. Appending to the text just cleared amounts to
				// replacing it.
				foreach (DataGridViewRow row in restoreLogDataGridView.SelectedRows)
				{
					RestoreReport report = row.DataBoundItem as RestoreReport;
					this.detailsRichTextBox.Text += report.Description;
					break;
				}
			}
			catch (Exception exception)
			{
				ErrBox.Show(exception);
			}
		}

		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				detailsRichTextBox.Clear();

				// An index that matches no case, such as -1, leaves the grid's source as it is.
				switch (filterComboBox.SelectedIndex)
				{
					case 0:
						// Binds the grid to the list taken from the binding source rather than to
						// the binding source itself.
						restoreLogDataGridView.DataSource = restoreReportListBindingSource.DataSource;
						break;

					case 1:
						// The filtered lists are rebuilt each time, so they reflect the current
						// contents of the full list.
						CreateFilters();
						restoreLogDataGridView.DataSource = this.errorWarningList;
						break;

					case 2:
						CreateFilters();
						restoreLogDataGridView.DataSource = this.errorList;
						break;
				}
			}
			catch (Exception exception)
			{
				ErrBox.Show(exception);
			}
		}

		private void OnExportLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
                saveFileDialog.FileName = Resources.RestoreLog;
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					StreamWriter writer = new StreamWriter(saveFileDialog.FileName);
					if (writer != null)
					{
						writer.WriteLine("-------------------------------------------");
						// The timestamp uses the current local time, formatted for the current
						// culture.
						writer.WriteLine(string.Format("--- {0} ---", System.DateTime.Now));
						writer.WriteLine("-------------------------------------------");
						// Only the rows the grid currently holds are exported, so the active
						// filter decides which reports are written. Each report becomes one line
						// of severity text, a tab and its description.
						foreach (DataGridViewRow row in restoreLogDataGridView.Rows)
						{
							RestoreReport report = row.DataBoundItem as RestoreReport;
							report.PrintReport(writer);
						}
						writer.Close();
					}
				}
			}
			catch (Exception exception)
			{
				ErrBox.Show(exception);
			}
		}

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Always return OK since there is no cancel button included
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
		#endregion


          /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // The container owns the binding source, so disposing it releases the binding
                // source too.
                if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreLogDlg));
			this.exportLinkLabel = new System.Windows.Forms.LinkLabel();
			this.filterLabel = new System.Windows.Forms.Label();
			this.filterComboBox = new System.Windows.Forms.ComboBox();
			this.detailsRichTextBox = new System.Windows.Forms.RichTextBox();
			this.detailsLabel = new System.Windows.Forms.Label();
			this.restoreLogDataGridView = new System.Windows.Forms.DataGridView();
			this.severityDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.destinationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.restoreReportListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.restoreLogDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.restoreReportListBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
			resources.ApplyResources(this.cancelButton, "cancelButton");
			// 
			// okButton
			// 
			this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
			resources.ApplyResources(this.okButton, "okButton");
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.exportLinkLabel);
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			this.BaseButtonBar.Controls.SetChildIndex(this.exportLinkLabel, 0);
			this.BaseButtonBar.Controls.SetChildIndex(this.okButton, 0);
			this.BaseButtonBar.Controls.SetChildIndex(this.cancelButton, 0);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.restoreLogDataGridView);
			resources.ApplyResources(this.ContentArea, "ContentArea");
			// 
			// exportLinkLabel
			// 
			this.BaseButtonBar.SetAutoResize508Label(this.exportLinkLabel, true);
			resources.ApplyResources(this.exportLinkLabel, "exportLinkLabel");
			this.exportLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.exportLinkLabel.Name = "exportLinkLabel";
			this.exportLinkLabel.TabStop = true;
			this.exportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnExportLinkLabelLinkClicked);
			// 
			// filterLabel
			// 
			resources.ApplyResources(this.filterLabel, "filterLabel");
			this.filterLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.filterLabel.Name = "filterLabel";
			// 
			// filterComboBox
			// 
			resources.ApplyResources(this.filterComboBox, "filterComboBox");
			this.filterComboBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.filterComboBox.FormattingEnabled = true;
			this.filterComboBox.Name = "filterComboBox";
			this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelectedIndexChanged);
			// 
			// detailsRichTextBox
			// 
			resources.ApplyResources(this.detailsRichTextBox, "detailsRichTextBox");
			this.detailsRichTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.detailsRichTextBox.DetectUrls = false;
			this.detailsRichTextBox.Name = "detailsRichTextBox";
			this.detailsRichTextBox.ReadOnly = true;
			// 
			// detailsLabel
			// 
			resources.ApplyResources(this.detailsLabel, "detailsLabel");
			this.detailsLabel.Name = "detailsLabel";
			// 
			// restoreLogDataGridView
			// 
			this.restoreLogDataGridView.AllowUserToAddRows = false;
			this.restoreLogDataGridView.AllowUserToDeleteRows = false;
			this.restoreLogDataGridView.AllowUserToResizeRows = false;
			this.restoreLogDataGridView.AutoGenerateColumns = false;
			this.restoreLogDataGridView.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.restoreLogDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.restoreLogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.restoreLogDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.severityDataGridViewImageColumn,
            this.Filename,
            this.destinationDataGridViewTextBoxColumn});
			this.restoreLogDataGridView.DataSource = this.restoreReportListBindingSource;
			resources.ApplyResources(this.restoreLogDataGridView, "restoreLogDataGridView");
			this.restoreLogDataGridView.Name = "restoreLogDataGridView";
			this.restoreLogDataGridView.ReadOnly = true;
			this.restoreLogDataGridView.RowHeadersVisible = false;
			this.restoreLogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.restoreLogDataGridView.SelectionChanged += new System.EventHandler(this.OnDataGridViewSelectionChanged);
			// 
			// severityDataGridViewImageColumn
			// 
			this.severityDataGridViewImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.severityDataGridViewImageColumn.DataPropertyName = "Severity";
			resources.ApplyResources(this.severityDataGridViewImageColumn, "severityDataGridViewImageColumn");
			this.severityDataGridViewImageColumn.Name = "severityDataGridViewImageColumn";
			this.severityDataGridViewImageColumn.ReadOnly = true;
			// 
			// Filename
			// 
			this.Filename.DataPropertyName = "Filename";
			resources.ApplyResources(this.Filename, "Filename");
			this.Filename.Name = "Filename";
			this.Filename.ReadOnly = true;
			// 
			// destinationDataGridViewTextBoxColumn
			// 
			this.destinationDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.destinationDataGridViewTextBoxColumn.DataPropertyName = "Destination";
			resources.ApplyResources(this.destinationDataGridViewTextBoxColumn, "destinationDataGridViewTextBoxColumn");
			this.destinationDataGridViewTextBoxColumn.Name = "destinationDataGridViewTextBoxColumn";
			this.destinationDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// restoreReportListBindingSource
			// 
			this.restoreReportListBindingSource.AllowNew = false;
			this.restoreReportListBindingSource.DataSource = typeof(MIBELIX.UIControl.RestoreReportList);
			this.restoreReportListBindingSource.Filter = "";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "txt";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "SeverityType";
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "txt";
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// RestoreLogDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.filterComboBox);
			this.Controls.Add(this.filterLabel);
			this.Controls.Add(this.detailsLabel);
			this.Controls.Add(this.detailsRichTextBox);
			this.Name = "RestoreLogDlg";
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.Controls.SetChildIndex(this.detailsRichTextBox, 0);
			this.Controls.SetChildIndex(this.detailsLabel, 0);
			this.Controls.SetChildIndex(this.filterLabel, 0);
			this.Controls.SetChildIndex(this.filterComboBox, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.restoreLogDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.restoreReportListBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	    #endregion
	}
}
