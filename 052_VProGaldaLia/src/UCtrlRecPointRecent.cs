/*
 * Shows the details of one recovery point in a multiline text box and decides whether the user may
 * move on. InitializePage picks one RestorePointItem from the list it is given and formats its
 * date, contents, location, size, description and image file names into the details text. It also
 * checks that each image file exists and records the result in a validity flag. CheckNextEnabled
 * reports that flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for UCtrlRecPointRecent.
	/// </summary>
	public class UCtrlRecPointRecent : UCtrlRecPointBase
	{
		private System.Windows.Forms.TextBox m_tbDetails;
		private System.Windows.Forms.Label m_lblRecPointDetails;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public VProConnection m_Connection;
		private VProObj.RestoreJob m_RestoreJob;
		/// <summary>
		/// When true and no explicit index is passed, the last entry of the list is shown instead
		/// of the first.
		/// </summary>
		private bool m_bShowLast;
		private bool m_bValidRecPointSelected;
		/// <summary>
		/// Holds one "content?path" entry per image file of the chosen point; set to null as soon
		/// as an image file is found missing.
		/// </summary>
		private string[] m_selectedRecoveryPoint;

		public UCtrlRecPointRecent( bool showLast, VProObj.RestoreJob restoreJob )
			:base( null, null )
		{
			m_bShowLast = showLast;
			m_RestoreJob = restoreJob;
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the designer's placeholder
			// texts on controls created there.
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_lblRecPointDetails.Text = Resources.StringTable.GetString( "LABEL_RP_DETAILS" );
			m_tbDetails.Text = Resources.StringTable.GetString( "MSG_NO_RECOVERY_POINTS" );            
		}

		/// <summary>
		/// Displays recoveru point details
		/// </summary>
		/// <param name="recPoints"></param>
		public override void InitializePage( VProConnection connection, ArrayList recPoints, int selIndex )
		{
			m_Connection = connection;
			ArrayList al = recPoints;
			if ( al == null || al.Count == 0 )
			{
				m_tbDetails.Text = Resources.StringTable.GetString( "MSG_NO_RECOVERY_POINTS" );
				m_bValidRecPointSelected = false;
				m_selectedRecoveryPoint = null;
			}
			else
			{
				// Selection order is the first item by default, then the last item if m_bShowLast
				// is set, and selIndex overrides both; e.g. with 5 items, showLast true and
				// selIndex 2, item 2 is shown.
				RestorePointItem rec = (RestorePointItem)al[0];
				if ( m_bShowLast == true )
				{
					rec = (RestorePointItem)al[al.Count-1];
				}
				if ( selIndex != -1 )
				{
					rec = (RestorePointItem)al[selIndex];
				}
				m_selectedRecoveryPoint = new string[rec.alImageFiles.Count];
                string date = String.Format( "{0}  {1}", rec.Date, rec.Time );
				// Slot 2 is left empty here and is filled with the joined file names after the
				// loop.
				object[] parms = { date, rec.Contents, "", rec.Location, UIMainUtils.GetSizeString(rec.uSize), rec.ImageDescription };
				
				string sFileNames = "";
				// Indexed in step with alImageFiles, so Contents must hold at least as many
				// ';'-separated parts as there are image files.
				string[] aContent = rec.Contents.Split(';');
				for(int iFileCount = 0; iFileCount < rec.alImageFiles.Count ; iFileCount++)
				{
					sFileNames += rec.alImageFiles[iFileCount];
					// Names are joined with "; " and no trailing separator, e.g. files a and b
					// give "a; b".
					if (iFileCount < rec.alImageFiles.Count - 1 )
					{
						sFileNames += "; ";
					}
                    // The path is a plain concatenation, so Location must already end with a
                    // directory separator.
                    if (CheckFileExists(rec.Location+rec.alImageFiles[iFileCount]) == true )
					{
						if ( m_selectedRecoveryPoint != null )
						{
							m_bValidRecPointSelected = true;
							m_selectedRecoveryPoint[iFileCount] = String.Format("{0}?{1}{2}",
								aContent[iFileCount],rec.Location,rec.alImageFiles[iFileCount]);
						}
					}
					else
					{
						// Once a file is missing the array is null, so the null check above stops
						// any later file from marking the point valid again.
						m_bValidRecPointSelected = false;
						m_selectedRecoveryPoint = null;
					}
				}
				parms[2] = sFileNames;

				m_tbDetails.Text = Resources.StringTable.Format( "ARCHIVE_RP_DETAILS", parms );
			}
			// Called on both branches, after the validity flag has been settled.
			UpdateNextButtonState();
		}
		/// <summary>
		/// Returns the flag set by InitializePage; it is false after an empty list or a missing
		/// image file.
		/// </summary>
		protected override bool CheckNextEnabled()
		{
			if ( m_bValidRecPointSelected == false )
			{
				return false;
			}
			return true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlRecPointRecent));
			this.m_tbDetails = new System.Windows.Forms.TextBox();
			this.m_lblRecPointDetails = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_tbDetails
			// 
			this.m_tbDetails.AcceptsReturn = true;
			this.m_tbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbDetails.Location = new System.Drawing.Point(16, 33);
			this.m_tbDetails.Multiline = true;
			this.m_tbDetails.Name = "m_tbDetails";
			this.m_tbDetails.Size = new System.Drawing.Size(429, 135);
			this.m_tbDetails.TabIndex = 0;
			this.m_tbDetails.TabStop = false;
			this.m_tbDetails.Text = resources.GetString("m_tbDetails.Text");
			// 
			// m_lblRecPointDetails
			// 
			this.m_lblRecPointDetails.AutoSize = true;
			this.m_lblRecPointDetails.Location = new System.Drawing.Point(16, 16);
			this.m_lblRecPointDetails.Name = "m_lblRecPointDetails";
			this.m_lblRecPointDetails.Size = new System.Drawing.Size(116, 13);
			this.m_lblRecPointDetails.TabIndex = 1;
			this.m_lblRecPointDetails.Text = "*Recovery point details";
			// 
			// UCtrlRecPointRecent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_lblRecPointDetails);
			this.Controls.Add(this.m_tbDetails);
			this.Name = "UCtrlRecPointRecent";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
