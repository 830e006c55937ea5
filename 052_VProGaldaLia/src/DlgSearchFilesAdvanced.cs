/*
 * Builds and reads back a file search filter for the advanced search dialog. The filter has a name
 * pattern, a folder, a date range and a size range. LocalizeText fills the operator, unit and
 * "look in" lists from the string table. OnLoad turns any RestoreSelector passed in through
 * SearchSelector back into control settings. OK_Click builds a fresh selector from the controls.
 * Both conversions share the same sentinel dates and the same ±1 byte size offsets, so a filter
 * survives a round trip through the dialog. The operator-change handlers enable only the inputs
 * that the chosen operator uses.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Controls;

using FileBackup;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// DlgSearchFilesAdvanced - search files advanced dialog
	/// </summary>
	public class DlgSearchFilesAdvanced : UI.Forms.BaseDialog
	{
		#region Constructor

		// constructor
		public DlgSearchFilesAdvanced( VProConnection	vProConn )
		{
			// The connection may be null; it is passed unchanged to the ProtectorUtils volume and
			// drive checks.
			m_Connection	= vProConn;
			if ( vProConn != null )
			{
				m_Protector		= m_Connection.Protector;
			}

			// Must run before LocalizeText, which writes text and list items into the controls
			// created here.
			InitializeComponent();

			LocalizeText();
		}

		#endregion

		#region Form Overrides

		public override void LocalizeText()
		{
			// The flag is set only after every string has loaded, so a call that threw part way
			// leaves it false and a later call starts over.
			if ( m_bLocalizedCalled )
			{
				return;
			}

			try
			{
			
				//
				// set title text
				//
				Text	= Resources.StringTable.GetString(
					"UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS");


				// Browse for Folder dialog box
				m_folderBrowserDialog.Description	=
					Resources.StringTable.GetString(
					"UIM_TITLE_BROWSE_FOLDER_TO_SEARCH");

				//
				// localize strings for combo list box
				//
				m_sOPERATOR_CONTAINS	=			Resources.StringTable.GetString(
					"UIM_DROPLIST_CONTAINS");
				// Every operator label is cached in a field because OnLoad, OK_Click and the
				// change handlers find the chosen operator by comparing combo text with these
				// exact strings.
				m_sOPERATOR_EQUALS		=			Resources.StringTable.GetString(
					"UIM_DROPLIST_IS");
				m_sOPERATOR_STARTS_WITH	=			Resources.StringTable.GetString(
					"UIM_DROPLIST_STARTS_WITH");
				m_sOPERATOR_ENDS_WITH	=			Resources.StringTable.GetString(
					"UIM_DROPLIST_ENDS_WITH");


				m_sOPERATOR_DATETIME_ANY_TIME	=	Resources.StringTable.GetString(
					"UIM_DROPLIST_ANY_TIME");
				m_sOPERATOR_DATETIME_ON			=	Resources.StringTable.GetString(
					"UIM_DROPLIST_ON");
				m_sOPERATOR_DATETIME_BEFORE		=	Resources.StringTable.GetString(
					"UIM_DROPLIST_BEFORE");
				m_sOPERATOR_DATETIME_AFTER		=	Resources.StringTable.GetString(
					"UIM_DROPLIST_AFTER");
				m_sOPERATOR_DATETIME_BETWEEN	=	Resources.StringTable.GetString(
					"UIM_DROPLIST_BETWEEN");

				m_sOPERATOR_FILESIZE_ANY_SIZE			=	Resources.StringTable.GetString(
					"UIM_DROPLIST_ANY_SIZE");
				m_sOPERATOR_FILESIZE_LESS_THAN			=	Resources.StringTable.GetString(
					"UIM_DROPLIST_LESS_THAN");
				m_sOPERATOR_FILESIZE_GREATER_THAN		=	Resources.StringTable.GetString(
					"UIM_DROPLIST_GREATER_THAN");
				m_sOPERATOR_FILESIZE_BETWEEN			=	Resources.StringTable.GetString(
					"UIM_DROPLIST_BETWEEN");

				m_sMSG_KILOBYTES						=	Resources.StringTable.GetString(
					"MSG_KILOBYTES");
				m_sMSG_MEGABYTES						=	Resources.StringTable.GetString(
					"MSG_MEGABYTES");
				m_sMSG_GIGABYTES						=	Resources.StringTable.GetString(
					"UIM_MSG_GIGABYTES");

				//
				// localize strings for controls
				//
				m_lblNote.Text						=	Resources.StringTable.GetString(
					"UIM_MSG_ENTER_SEARCH_CRITERIA_BELOW");

				//
				// FileName
				//
				m_lblFileName.Text						=	Resources.StringTable.GetString(
					"LABEL_NAME_N");

				//
				// file operator list
				//
				m_cbFileNameOperator.Items.Clear();
				// These Items lists replace the designer placeholder items, and their order
				// matters: OnLoad selects index 0, so "contains", "any time", "any size" and
				// kilobytes are the defaults.
				m_cbFileNameOperator.Items.Add(m_sOPERATOR_CONTAINS);
				m_cbFileNameOperator.Items.Add(m_sOPERATOR_EQUALS);
				m_cbFileNameOperator.Items.Add(m_sOPERATOR_STARTS_WITH);
				m_cbFileNameOperator.Items.Add(m_sOPERATOR_ENDS_WITH);

				//
				// FolderName
				//
				m_lblFolderName.Text						=	Resources.StringTable.GetString(
					"UIM_BTN_LOOK_IN");

				// The look-in list is built in a fixed order: an all-local-drives entry, one entry
				// per volume found, the predefined folders, and a final Browse entry.
				FolderSelection folder		=	null;

				// folder selection list
				m_alLookIn	=	new System.Collections.ArrayList();

				// The drive names are joined with ";" for the display text, e.g. two drives become
				// "C:;D:". The entry's folder name is "*", which OK_Click turns into an empty
				// folder.
				string[]	sTmp		=	UIMainUtils.GetLocalFixedDrives();
				StringBuilder str	=	new StringBuilder();

				foreach ( string data in sTmp )
				{
					if ( str.Length > 0 )
					{
						str.Append(";" );
					}

					str.Append( data );
				}

				folder			=	new FolderSelection(
					Resources.StringTable.Format( "UIM_LIST_ITEM_LOCAL_DRIVES",
					str.ToString()),			"*" );
				m_alLookIn.Add( folder );

				foreach ( string s in sTmp )
				{
					// A drive gets its own entry only when the connection returns a volume for it;
					// drives with no volume are left out of the list.
					VProObj.Volume	vol		=	ProtectorUtils.GetVolume( m_Connection, s );
					if ( vol != null )
					{
						folder	=	new FolderSelection( VProUtils.GetVolumeDisplayText( vol),
							s );
						m_alLookIn.Add( folder );
					}
				}
				
				foreach ( FolderSelection item in UIMainUtils.GetPredefinedFolders() )
				{
					// Macros are resolved in place on each predefined item before it is added, so
					// the folder name that OK_Click reads is already an expanded path.
					item.FolderName	=	UIMainUtils.ResolveMacros( item.FolderName );
					m_alLookIn.Add( item);
				}
				
				// The empty folder name marks this as the Browse entry;
				// FolderName_SelectionChangeCommitted opens a folder browser when this entry is
				// chosen.
				folder			=	new FolderSelection(
					Resources.StringTable.GetString( "UIM_LIST_ITEM_BROWSE"),
					"" );
				m_alLookIn.Add( folder);
				//
				// initialize control
				//
				m_cobFolderName.Items.Clear();
				foreach ( FolderSelection item in m_alLookIn )
				{
					m_cobFolderName.Items.Add( item );
				}

				//
				// Include subfolders
				//
				m_chbIncludeSubfolders.Text				=	Resources.StringTable.GetString(
					"UIM_LABEL_INCLUDE_SUBFOLDERS");

				m_lblFileTime.Text				=	Resources.StringTable.GetString(
					"UIM_BTN_FILE_DATE");

				//
				// file operator list
				//
				m_cbFileTimeOperator.Items.Clear();
				m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_ANY_TIME);
				m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_ON);
				m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_BEFORE);
				m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_AFTER);
				m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_BETWEEN);

				//
				// FileSize
				//
				m_lblFileSize.Text				=	Resources.StringTable.GetString(
					"UIM_BTN_FILE_SIZE");
		
				//
				// file operator list
				//
				m_cbFileSizeOperator.Items.Clear();
				m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_ANY_SIZE);
				m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_LESS_THAN);
				m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_GREATER_THAN);
				m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_BETWEEN);

				//
				// file unit 1
				//
				m_cbFileSizeUnit1.Items.Clear();
				m_cbFileSizeUnit1.Items.Add(m_sMSG_KILOBYTES);
				m_cbFileSizeUnit1.Items.Add(m_sMSG_MEGABYTES);
				m_cbFileSizeUnit1.Items.Add(m_sMSG_GIGABYTES);

				//
				// file unit 2
				//
				m_cbFileSizeUnit2.Items.Clear();
				m_cbFileSizeUnit2.Items.Add(m_sMSG_KILOBYTES);
				m_cbFileSizeUnit2.Items.Add(m_sMSG_MEGABYTES);
				m_cbFileSizeUnit2.Items.Add(m_sMSG_GIGABYTES);

				//
				// buttons
				//
				m_btnOK.Text				=	Resources.StringTable.GetString(
					"UIM_BUTTON_SEARCH");

				m_btnCancel.Text			=	Resources.StringTable.GetString(
					"BUTTON_CANCEL");

				// Reached only when no exception was thrown; the catch below swallows errors
				// silently.
				m_bLocalizedCalled							=	true;
			}
			catch (Exception)
			{
			}
		}	//	public override void LocalizeText()

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLoad(object sender, System.EventArgs e)
		{
			try
			{
				//
				//	Initialize Controls
				//
				//
				//	File Name
				//
				m_cbFileNameOperator.SelectedIndex				=	0;
				//
				// ComboBox - FolderName
				//
				m_cobFolderName.SelectedIndex					=	0;	//	Look In 
				//
				// file year
				//
				m_cbFileTimeOperator.SelectedIndex				=	0;

				//
				// file size
				//
				m_cbFileSizeOperator.SelectedIndex				=	0;

				m_cbFileSizeUnit1.SelectedIndex					=	0;
				m_cbFileSizeUnit2.SelectedIndex					=	0;

				//
				// datetime current
				//
				int	iset;

				string	sTmp	=	"";

				// Both time pickers start at midnight today, so any time input the loaded selector
				// does not set reads as 00:00:00.
				m_dtFileTime1.Value								=	new DateTime( 
					DateTime.Now.Year, 
					DateTime.Now.Month, 
					DateTime.Now.Day, 
					0, 0, 0 );
				m_dtFileTime2.Value								=	new DateTime( 
					DateTime.Now.Year, 
					DateTime.Now.Month, 
					DateTime.Now.Day, 
					0, 0, 0 );


				// A selector is present only when the caller set SearchSelector before showing the
				// dialog; otherwise the controls keep the defaults chosen above.
				if ( m_sel != null )
				{
					//
					//	File Name
					//
					Array		arTmp					=	(Array) m_sel.GetPatterns();
					if ( arTmp != null )
					{
						// Only the first pattern is shown; the loop breaks after it. Wildcards map
						// to operators: "*abc*" is contains "abc", "abc*" is starts with "abc",
						// "*abc" is ends with "abc". A lone "*" fails every length test and
						// becomes equals "*".
						foreach ( string s in arTmp )
						{
							sTmp					=	"";
							string	sName			=	s;
							if ( s.StartsWith( "*" ) && ( s.EndsWith( "*" ) ) && ( s.Length > 2 ) )
							{																
								sTmp				=	m_sOPERATOR_CONTAINS;
								sName				=	s.Substring( 1, s.Length - 2 );
							}
							else if ( s.EndsWith( "*" ) && ( s.Length > 1 ) )
							{
								sTmp				=	m_sOPERATOR_STARTS_WITH;
								sName				=	s.Substring( 0, s.Length - 1 );
							}
							else if ( s.StartsWith( "*" ) && ( s.Length > 1 ) )
							{
								sTmp				=	m_sOPERATOR_ENDS_WITH;
								sName				=	s.Substring( 1, s.Length - 1 );
							}
							else
							{
								sTmp				=	m_sOPERATOR_EQUALS;
							}

							iset				=	m_cbFileNameOperator.FindStringExact( sTmp );
							if ( iset != -1 )
							{
								m_cbFileNameOperator.SelectedIndex				=	iset;
							}

							m_tbFileName.Text	=	sName;

							break;
						}
					}

					//
					// Folder Name
					//
					string	sFolder		=	UIMainUtils.NormalizePath( m_sel.Folder );
					// The normalized folder is matched against the list without regard to case. If
					// nothing matches, it is added as a new entry whose display text and folder
					// are both the path.
					if ( ( sFolder != null ) && ( sFolder.Length > 0 ) )
					{
						bool	bFirstOccurance	=	false;
						foreach ( FolderSelection item in m_cobFolderName.Items )
						{
							if ( String.Compare( item.FolderName, sFolder, true ) == 0 )
							{
								m_cobFolderName.SelectedItem		=	item;
								bFirstOccurance						=	true;
								break;
							}
						}

						if ( !bFirstOccurance )
						{
							FolderSelection item	=	new FolderSelection( sFolder, sFolder );
							m_cobFolderName.Items.Add( item );
							m_cobFolderName.SelectedItem		=	item;
						}
					}

					m_chbIncludeSubfolders.Checked		=	m_sel.IncludeSubFolders;
					//
					//	File Date/Time
					//
					System.DateTime		dtF;
					System.DateTime		dtT;

					m_sel.GetDateRange( out dtF, out dtT );
					
					sTmp									=	"";
					// A year of 1601 on either bound is read as no date filter. Other ranges are
					// converted to local time and matched against the shapes OK_Click writes.
					if ( ( dtF.Year != 1601 ) && ( dtT.Year != 1601 ) )
					{
						DateTime	dtTmp1		=	dtF.ToLocalTime();
						DateTime	dtTmp2		=	dtT.ToLocalTime();
						// ON is written by OK_Click as local midnight to the next midnight, e.g.
						// 00:00 on the 5th to 00:00 on the 6th, so a one-day span starting at
						// midnight is read back as ON.
						if ( ( dtTmp1.AddDays( 1 ) == dtTmp2) && 
							( ( dtTmp1.Hour == 0 ) && ( dtTmp1.Minute == 0 ) && ( dtTmp1.Second == 0 ) ) )
						{	//	ON
							sTmp					=	m_sOPERATOR_DATETIME_ON;
							m_dtFileDate1.Value		=	dtTmp1;
							m_dtFileTime1.Value		=	dtTmp1;
						}
						else if ( dtTmp1 == m_dtMin )
						{	//	BEFORE
							sTmp					=	m_sOPERATOR_DATETIME_BEFORE;
							m_dtFileDate1.Value		=	dtTmp2;
							m_dtFileTime1.Value		=	dtTmp2;
						}
						else if ( dtTmp2 == m_dtMax )
						{	//	AFTER
							sTmp					=	m_sOPERATOR_DATETIME_AFTER;
							m_dtFileDate1.Value		=	dtTmp1;
							m_dtFileTime1.Value		=	dtTmp1;
						}
						else
						{	//	BETWEEN
							sTmp					=	m_sOPERATOR_DATETIME_BETWEEN;
							m_dtFileDate1.Value		=	dtTmp1;
							m_dtFileTime1.Value		=	dtTmp1;

							m_dtFileDate2.Value		=	dtTmp2;
							m_dtFileTime2.Value		=	dtTmp2;
						}
					}
					else
					{
						sTmp									=	m_sOPERATOR_DATETIME_ANY_TIME;
					}

					iset	=	m_cbFileTimeOperator.FindStringExact( sTmp );
					if ( iset != -1 )
					{
						m_cbFileTimeOperator.SelectedIndex		=	iset;
					}

					//
					//	File Size
					//
					ulong		ulFileSizeMin;
					ulong		ulFileSizeMax;

					m_sel.GetSizeRange( out ulFileSizeMin, out ulFileSizeMax );


					sTmp					=	"";
					int			iVal		=	0;
					string		sUnit		=	null;
					int			iVal2		=	0;
					string		sUnit2		=	null;

					string		sUnitReturn	=	null;



					// Zero for both bounds means no size filter, which OK_Click never writes for
					// LESS THAN with a nonzero value.
					if ( ( ulFileSizeMin == 0 )&& ( ulFileSizeMax == 0) )
					{
						// ANY SIZE
						sTmp				=	m_sOPERATOR_FILESIZE_ANY_SIZE;
					}
					else if ( ( ulFileSizeMin == 0 ) && ( ulFileSizeMax != 0 ) )
					{
						// LESS THAN
						sTmp				=	m_sOPERATOR_FILESIZE_LESS_THAN;
						// OK_Click stores "less than N units" as N*unit - 1, so adding 1 recovers
						// the boundary. Example: less than 5 MB is stored as 5242879; adding 1
						// gives 5242880, which shows as 5 MB.
						GetUnitAndNumber( ulFileSizeMax + 1, out sUnitReturn, out iset );
						iVal				=	iset;
						sUnit				=	sUnitReturn;
					}
					else if ( ( ulFileSizeMin != 0 ) && ( ulFileSizeMax == ulong.MaxValue ) )
					{
						// GREATER THAN
						sTmp				=	m_sOPERATOR_FILESIZE_GREATER_THAN;
						// OK_Click stores "greater than N units" as N*unit + 1, so subtracting 1
						// recovers the boundary. Example: 2 KB is stored as 2049; subtracting 1
						// gives 2048, which shows as 2 KB.
						GetUnitAndNumber( ulFileSizeMin - 1, out sUnitReturn, out iset );
						iVal				=	iset;
						sUnit				=	sUnitReturn;
					}
					else
					{
						// BETWEEN
						sTmp				=	m_sOPERATOR_FILESIZE_BETWEEN;
						GetUnitAndNumber( ulFileSizeMin - 1, out sUnitReturn, out iset );
						iVal				=	iset;
						sUnit				=	sUnitReturn;

						GetUnitAndNumber( ulFileSizeMax + 1, out sUnitReturn, out iset );
						iVal2				=	iset;
						sUnit2				=	sUnitReturn;
					}


					// The number is clamped into the control's range, whose Maximum is 999 in the
					// designer, before it is assigned. Assigning a value outside that range would
					// throw.
					if ( iVal > m_numFileSize1.Maximum )
					{
						iVal		=	(int) m_numFileSize1.Maximum;
					}
					else if ( iVal < m_numFileSize1.Minimum )
					{
						iVal		=	(int) m_numFileSize1.Minimum;
					}

					m_numFileSize1.Value	=	iVal;
					if ( sUnit != null )
					{
						iset			=	m_cbFileSizeUnit1.FindStringExact(  sUnit );
						if ( iset != -1 )
						{
							m_cbFileSizeUnit1.SelectedIndex	=	iset;
						}
					}

					if ( iVal2 > m_numFileSize2.Maximum )
					{
						iVal2		=	(int) m_numFileSize2.Maximum;
					}
					else if ( iVal2 < m_numFileSize2.Minimum )
					{
						iVal2		=	(int) m_numFileSize2.Minimum;
					}

					m_numFileSize2.Value	=	iVal2;
					if ( sUnit2 != null )
					{
						iset			=	m_cbFileSizeUnit2.FindStringExact(  sUnit2 );
						if ( iset != -1 )
						{
							m_cbFileSizeUnit2.SelectedIndex	=	iset;
						}
					}


					iset			=	m_cbFileSizeOperator.FindStringExact( sTmp );
					if ( iset != -1 )
					{
						m_cbFileSizeOperator.SelectedIndex	=	iset;
					}
				}

				// make the text selected - on Load
				m_cobFolderName.SelectionStart		=	1;
				m_cobFolderName.SelectionLength		=	1;
				ActiveControl						=	m_cobFolderName;

			}
			catch ( Exception e1)
			{
				// Any failure while loading reports one error through VProUtils and leaves the
				// controls partly filled.
				Result	result	=	new Result( "ERR_SEARCHING_DATABASE" );
				VProUtils.ShowErrorMessage(this.Handle, Text, result, 
					e1.Message, VProUtils.MessageFlags.Error);
			}
		}

		private void Close_Click( object sender, System.EventArgs e )
		{
			// Bound to Cancel; the saved selector stays the one passed in, or null.
			Close();
		}

		/// <summary>
		/// OK_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OK_Click( object sender, System.EventArgs e )
		{
			try
			{
				//
				// check Name
				//
				m_sel				=	new RestoreSelectorClass();


				string		sTmp;	//	local temp variable

				// An empty name adds no pattern; if the operator text matches none of the four
				// labels, no pattern is added either.
				if ( m_tbFileName.Text.Length > 0 )
				{
					sTmp		=	m_cbFileNameOperator.Text;
					if ( sTmp == m_sOPERATOR_CONTAINS )
					{
						m_sel.AddPattern( "*" + m_tbFileName.Text + "*" );
					}
					else if ( sTmp == m_sOPERATOR_EQUALS )
					{
						m_sel.AddPattern( m_tbFileName.Text );
					}
					else if ( sTmp == m_sOPERATOR_STARTS_WITH )
					{
						m_sel.AddPattern( m_tbFileName.Text + "*" );
					}
					else if ( sTmp == m_sOPERATOR_ENDS_WITH )
					{
						m_sel.AddPattern( "*" + m_tbFileName.Text );
					}
				}



				//
				// check folder as well as include sub folders
				//
				if ( m_cobFolderName.Text.Length > 0 )
				{
					m_cobFolderName.Text		=	m_cobFolderName.Text.Trim();
					// SelectedItem is null when the user typed a path instead of picking an entry,
					// so the typed text is checked for valid characters first and then wrapped in
					// a new FolderSelection.
					FolderSelection		folder	=	m_cobFolderName.SelectedItem as FolderSelection;
					if ( folder == null )
					{
						// validate the typed in text
						// this makes the validation of all possible folder strings to common code
						if ( !ProtectorUtils.AreFolderCharactersValid( m_cobFolderName.Text, Text ) )
						{
							// The OK button has DialogResult.OK, so the form will close after this
							// handler returns. Setting the flag lets FormClosing cancel that close
							// and keep the dialog open for correction.
							m_bCancelClose		=	true;
							return;
						}
						folder					=	new FolderSelection( m_cobFolderName.Text );
					}

					// The all-local-drives entry has folder name "*", which is stored as an empty
					// folder.
					if ( folder.FolderName == "*" )
					{
						m_sel.Folder		=	"";
					}
					else
					{
						string path			=	folder.FolderName;

						// remote directories are not convertable to mapped drives by ResolveMacros( )
						// so process paths now to alert users
						if ( !ProtectorUtils.IsDriveFixed( m_Connection, path ) )
						{	//	not local
							UI.Forms.AlertDialog.Show( this, 
								Resources.StringTable.Format( "UIM_ERR_PATH_NOT_LOCAL", path),
								Text, 
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand );

							m_bCancelClose	=	true;
							return;
						}
						m_sel.Folder		=	folder.FolderName;
					}
					

					// Subfolder inclusion is written only when folder text is present; otherwise
					// the new selector keeps its own default.
					m_sel.IncludeSubFolders		=	m_chbIncludeSubfolders.Checked;
				}


				//
				// file year
				//
				sTmp							=	m_cbFileTimeOperator.Text;

				System.DateTime		dtF				=	System.DateTime.Now;
				System.DateTime		dtT				=	System.DateTime.Now;
				
				bool		bSetProperty			=	true;

				System.DateTime	dtTmp	=	m_dtFileDate1.Value;


				if ( sTmp == m_sOPERATOR_DATETIME_ANY_TIME )
				{
					bSetProperty		=	false;
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_ON )
				{
					// ON ignores the time picker: the range runs from midnight of the chosen date
					// to midnight of the next day.
					dtF				=	new DateTime(
						dtTmp.Year, dtTmp.Month, dtTmp.Day, 0, 0, 0);
					dtT				=	dtF.AddDays( 1);
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_BEFORE )
				{
					// BEFORE runs from the m_dtMin sentinel up to the chosen date combined with
					// the first time picker's clock time.
					dtF				=	m_dtMin;
					DateTime	dtTmp1		=	m_dtFileTime1.Value;
					dtT				=	new DateTime( 
						dtTmp.Year, dtTmp.Month, dtTmp.Day,
						dtTmp1.Hour, 
						dtTmp1.Minute, 
						dtTmp1.Second );
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_AFTER )
				{
					DateTime	dtTmp1		=	m_dtFileTime1.Value;
					dtF				=	new DateTime( 
						dtTmp.Year, dtTmp.Month, dtTmp.Day,
						dtTmp1.Hour, 
						dtTmp1.Minute, 
						dtTmp1.Second );
					// AFTER runs from the chosen date and time up to the m_dtMax sentinel.
					dtT				=	m_dtMax;
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_BETWEEN )
				{
					DateTime	dtTmpTime1		=	m_dtFileTime1.Value;
					dtF				=	new DateTime( 
						dtTmp.Year, dtTmp.Month, dtTmp.Day,
						dtTmpTime1.Hour, 
						dtTmpTime1.Minute, 
						dtTmpTime1.Second );

					System.DateTime	dtTmp1	=	m_dtFileDate2.Value;
					System.DateTime dtTmpTime2		=	m_dtFileTime2.Value;
					
					dtT				=	new DateTime( 
						dtTmp1.Year, dtTmp1.Month, dtTmp1.Day,
						dtTmpTime2.Hour, 
						dtTmpTime2.Minute, 
						dtTmpTime2.Second );

					// A BETWEEN range entered backwards is swapped, so the earlier moment is
					// always the start.
					if ( dtF > dtT )
					{
						// Handle reverse ranges
						System.DateTime dtAlt		=	dtF;
						dtF							=	dtT;
						dtT							=	dtAlt;
					}
				}

				if ( bSetProperty )
				{
					// Bounds are stored in UTC; OnLoad converts them back with ToLocalTime before
					// matching the ON, BEFORE, AFTER and BETWEEN shapes.
					System.DateTime	dtFTmp	=	dtF.ToUniversalTime();
					System.DateTime	dtTTmp	=	dtT.ToUniversalTime();

					m_sel.SetDateRange( dtFTmp, dtTTmp);
				}

				//
				// file size
				//

				sTmp						=	m_cbFileSizeOperator.Text;

				ulong			ulFileSizeMin				=	0;
				ulong			ulFileSizeMax				=	0;

				ulong			ulBase						=	0;

				bSetProperty					=	true;

				// The unit label picks the byte multiplier; if the text matches no unit label, the
				// base stays 0.
				string			sUnit						=	m_cbFileSizeUnit1.Text;
				if ( sUnit == m_sMSG_KILOBYTES )
				{
					ulBase					=	m_ulKilo;
				}
				else if ( sUnit == m_sMSG_MEGABYTES )
				{
					ulBase					=	m_ulMega;
				}
				else if ( sUnit == m_sMSG_GIGABYTES )
				{
					ulBase					=	m_ulGiga;
				}
				
				if ( sTmp == m_sOPERATOR_FILESIZE_ANY_SIZE)
				{
					bSetProperty			=	false;
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_LESS_THAN )
				{
					ulFileSizeMin			=	0;
					if ( m_numFileSize1.Value != 0 )
					{
						// Example: less than 10 KB gives 10*1024 - 1 = 10239 as the largest size.
						// A value of 0 leaves both bounds at zero, which OnLoad later reads as any
						// size.
						ulFileSizeMax		=	ulBase* (ulong) m_numFileSize1.Value - 1;
					}
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_GREATER_THAN )
				{
					// Example: greater than 1 MB gives 1048577 as the smallest size and
					// ulong.MaxValue as the open upper end, which OnLoad uses to recognize this
					// operator.
					ulFileSizeMin			=	ulBase * ((ulong) m_numFileSize1.Value) + 1;
					ulFileSizeMax			=	ulong.MaxValue;
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_BETWEEN )
				{
					ulong					_ulBase					=	0;
					string					sUnit2					=	m_cbFileSizeUnit2.Text;
					if ( sUnit2 == m_sMSG_KILOBYTES )
					{
						_ulBase			=	m_ulKilo;
					}
					else if ( sUnit2 == m_sMSG_MEGABYTES )
					{
						_ulBase			=	m_ulMega;
					}
					else if ( sUnit2 == m_sMSG_GIGABYTES )
					{
						_ulBase			=	m_ulGiga;
					}

					// Each side uses its own unit. Example: between 1 MB and 2 MB gives 1048577 to
					// 2097151. Bounds that come out reversed are swapped below.
					ulFileSizeMin			=	ulBase * ((ulong) m_numFileSize1.Value) + 1;
					ulFileSizeMax			=	_ulBase*( (ulong) m_numFileSize2.Value) - 1;

					// Handle reverse ranges
					if (ulFileSizeMax < ulFileSizeMin)
					{
						ulong	ulAlt			=	ulFileSizeMin;
						ulFileSizeMin			=	ulFileSizeMax;
						ulFileSizeMax			=	ulAlt;
					}
				}

				if ( bSetProperty )
				{
					m_sel.SetSizeRange( ulFileSizeMin, ulFileSizeMax );
				}

				// Close is reached only when every check passed; the caller then reads
				// SearchSelector.
				Close();
			}
			catch ( Exception e1)
			{
				// Any exception keeps the dialog open and reports one error message.
				Result	result	=	new Result( "ERR_SEARCHING_DATABASE" );
				VProUtils.ShowErrorMessage(this.Handle, Text, result, 
					e1.Message, VProUtils.MessageFlags.Error);
			}
		}	//	private void OK_Click( object sender, System.EventArgs e )

		/// <summary>
		/// Enables only the pickers the chosen date operator uses: ON needs the first date, BEFORE
		/// and AFTER need the first date and time, and BETWEEN needs all four. Any time disables
		/// them all.
		/// </summary>
		private void FileTimeOperator_SelectedIndexChanged( object sender, System.EventArgs e)
		{
			try
			{
				string	sTmp					=	m_cbFileTimeOperator.Text;
				
				bool	bFileDate1				=	false;
				bool	bFileTime1				=	false;
				bool	bFileDate2				=	false;
				bool	bFileTime2				=	false;

				if ( sTmp == m_sOPERATOR_DATETIME_ANY_TIME )
				{
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_ON )
				{
					bFileDate1		=	true;
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_BEFORE )
				{
					bFileDate1		=	true;
					bFileTime1		=	true;
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_AFTER )
				{
					bFileDate1		=	true;
					bFileTime1		=	true;
				}
				else if ( sTmp == m_sOPERATOR_DATETIME_BETWEEN )
				{
					bFileDate1		=	true;
					bFileTime1		=	true;
					bFileDate2		=	true;
					bFileTime2		=	true;
				}

				m_dtFileDate1.Enabled	=	bFileDate1;
				m_dtFileTime1.Enabled	=	bFileTime1;
				m_dtFileDate2.Enabled	=	bFileDate2;
				m_dtFileTime2.Enabled	=	bFileTime2;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enables the size inputs the same way: LESS THAN and GREATER THAN use the first number
		/// and unit, and BETWEEN also uses the second pair.
		/// </summary>
		private void FileSizeOperator_SelectedIndexChanged( object sender, System.EventArgs e)
		{
			try
			{
				string	sTmp						=	m_cbFileSizeOperator.Text;

				bool	bFileSize1					=	false;
				bool	bFileUnit1					=	false;
				bool	bFileSize2					=	false;
				bool	bFileUnit2					=	false;

				if ( sTmp == m_sOPERATOR_FILESIZE_ANY_SIZE )
				{
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_LESS_THAN )
				{
					bFileSize1		=	true;
					bFileUnit1		=	true;
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_GREATER_THAN )
				{
					bFileSize1		=	true;
					bFileUnit1		=	true;
				}
				else if ( sTmp == m_sOPERATOR_FILESIZE_BETWEEN )
				{
					bFileSize1		=	true;
					bFileUnit1		=	true;
					bFileSize2		=	true;
					bFileUnit2		=	true;
				}

				m_numFileSize1.Enabled		=	bFileSize1;
				m_cbFileSizeUnit1.Enabled	=	bFileUnit1;
				m_numFileSize2.Enabled		=	bFileSize2;
				m_cbFileSizeUnit2.Enabled	=	bFileUnit2;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Picks the largest unit that gives a whole count of at least 1, using integer division.
		/// Example: 3221225472 bytes gives 3 GB; 1500 bytes gives 1 KB, and the remainder is
		/// dropped.
		/// </summary>
		private void GetUnitAndNumber( ulong ulSize, out string sUnit, out int iNum )
		{
			iNum		=	(int) ( ulSize / m_ulGiga );
			if ( iNum > 0 )
			{
				sUnit	=	m_sMSG_GIGABYTES;
				return;
			}
			iNum		=	(int) ( ulSize / m_ulMega );
			if ( iNum > 0 )
			{
				sUnit	=	m_sMSG_MEGABYTES;
				return;
			}
			iNum		=	(int) ( ulSize / m_ulKilo );
			sUnit		=	m_sMSG_KILOBYTES;
		}

		/// <summary>
		/// FolderName_SelectionChangeCommitted
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FolderName_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Only the Browse entry has an empty folder name, so other selections pass through
			// without action.
			FolderSelection		fs	=	m_cobFolderName.SelectedItem as FolderSelection;

			if ( fs != null && ( fs.FolderName.Length == 0 ) )
			{
				DlgFileFolderBrowser	fb	=	new DlgFileFolderBrowser();
				if ( fb.ShowDialog( this) == DialogResult.OK )
				{
					string	path		=	fb.Folder;

					// remote directories are not convertable to mapped drives by ResolveMacros( )
					// so process paths now to alert users
					if ( !ProtectorUtils.IsDriveFixed( m_Connection, path ) )
					{	//	not local
						UI.Forms.AlertDialog.Show( this, 
							Resources.StringTable.Format( "UIM_ERR_PATH_NOT_LOCAL", path),
							Text, 
							MessageBoxButtons.OK,
							MessageBoxIcon.Hand );

						// The selection falls back to the first entry, all local drives, when the
						// chosen path is refused or the browser is cancelled. Setting
						// SelectedIndex from code does not raise SelectionChangeCommitted, so this
						// does not reopen the browser.
						m_cobFolderName.SelectedIndex	=	0;	//	Look In ...
						return;
					}

					// The browsed path is appended as a new entry and selected, so OK_Click reads
					// it through SelectedItem.
					fs				=	new FolderSelection( path, path );
					m_cobFolderName.Items.Add( fs );
					m_cobFolderName.SelectedItem		=	fs;
				}
				else
				{
					m_cobFolderName.SelectedIndex		=	0;	//	Look In ...
				}
			}
		}

		private void DlgSearchFilesAdvanced_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The flag cancels at most one close: it is reset here, so the next OK or Cancel
			// closes normally.
			e.Cancel		=	m_bCancelClose;
			m_bCancelClose	=	false;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Set before showing the dialog to prefill the controls in OnLoad; read after an accepted
		/// close to get the selector built by OK_Click.
		/// </summary>
		public FileBackup.RestoreSelector SearchSelector
		{
			set { m_sel	=	value; }
			get { return m_sel; }
		}

		/// <summary>
		/// Exposes the sentinel used as the open lower end of a BEFORE range.
		/// </summary>
		public static System.DateTime MinDate
		{
			get { return m_dtMin; }
		}

		/// <summary>
		/// Exposes the sentinel used as the open upper end of an AFTER range.
		/// </summary>
		public static System.DateTime MaxDate
		{
			get { return m_dtMax; }
		}

        public override string ContextHelpTopicID
        {
            get { return "advanced_search_options.htm"; } 
        }
		#endregion

		#region Designer Stuff

		private System.ComponentModel.IContainer components = null;
		private UI.Controls.SymButton m_btnOK;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblFolderName;
		private System.Windows.Forms.Label m_lblFileName;
		private System.Windows.Forms.CheckBox m_chbIncludeSubfolders;
		private System.Windows.Forms.Label m_lblFileTime;
		private System.Windows.Forms.Label m_lblFileSize;

		private System.Windows.Forms.ComboBox	m_cobFolderName;
		private System.Windows.Forms.ComboBox	m_cbFileSizeUnit2;
		private System.Windows.Forms.NumericUpDown	m_numFileSize2;
		private System.Windows.Forms.ComboBox	m_cbFileSizeOperator;
		private System.Windows.Forms.ComboBox	m_cbFileSizeUnit1;
		private System.Windows.Forms.DateTimePicker	m_dtFileTime2;
		private System.Windows.Forms.DateTimePicker	m_dtFileTime1;
		private System.Windows.Forms.TextBox	m_tbFileName;
		private System.Windows.Forms.NumericUpDown	m_numFileSize1;
		private System.Windows.Forms.DateTimePicker	m_dtFileDate2;
		private System.Windows.Forms.DateTimePicker	m_dtFileDate1;
		private System.Windows.Forms.ComboBox	m_cbFileTimeOperator;
		private System.Windows.Forms.ComboBox	m_cbFileNameOperator;
		private System.Windows.Forms.Label		m_lblNote;
		private System.Windows.Forms.FolderBrowserDialog	m_folderBrowserDialog;

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// dialog release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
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
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_lblFolderName = new System.Windows.Forms.Label();
			this.m_lblFileName = new System.Windows.Forms.Label();
			this.m_chbIncludeSubfolders = new System.Windows.Forms.CheckBox();
			this.m_lblFileTime = new System.Windows.Forms.Label();
			this.m_lblFileSize = new System.Windows.Forms.Label();
			this.m_cobFolderName = new System.Windows.Forms.ComboBox();
			this.m_cbFileSizeUnit2 = new System.Windows.Forms.ComboBox();
			this.m_numFileSize2 = new System.Windows.Forms.NumericUpDown();
			this.m_cbFileSizeOperator = new System.Windows.Forms.ComboBox();
			this.m_cbFileSizeUnit1 = new System.Windows.Forms.ComboBox();
			this.m_dtFileTime2 = new System.Windows.Forms.DateTimePicker();
			this.m_dtFileTime1 = new System.Windows.Forms.DateTimePicker();
			this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.m_tbFileName = new System.Windows.Forms.TextBox();
			this.m_numFileSize1 = new System.Windows.Forms.NumericUpDown();
			this.m_dtFileDate2 = new System.Windows.Forms.DateTimePicker();
			this.m_dtFileDate1 = new System.Windows.Forms.DateTimePicker();
			this.m_cbFileTimeOperator = new System.Windows.Forms.ComboBox();
			this.m_cbFileNameOperator = new System.Windows.Forms.ComboBox();
			this.m_lblNote = new System.Windows.Forms.Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 243);
			this.BaseButtonBar.Size = new System.Drawing.Size(544, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblFolderName);
			this.ContentArea.Controls.Add(this.m_lblFileName);
			this.ContentArea.Controls.Add(this.m_chbIncludeSubfolders);
			this.ContentArea.Controls.Add(this.m_lblFileTime);
			this.ContentArea.Controls.Add(this.m_lblFileSize);
			this.ContentArea.Controls.Add(this.m_cobFolderName);
			this.ContentArea.Controls.Add(this.m_cbFileSizeUnit2);
			this.ContentArea.Controls.Add(this.m_numFileSize2);
			this.ContentArea.Controls.Add(this.m_cbFileSizeOperator);
			this.ContentArea.Controls.Add(this.m_cbFileSizeUnit1);
			this.ContentArea.Controls.Add(this.m_dtFileTime2);
			this.ContentArea.Controls.Add(this.m_dtFileTime1);
			this.ContentArea.Controls.Add(this.m_tbFileName);
			this.ContentArea.Controls.Add(this.m_numFileSize1);
			this.ContentArea.Controls.Add(this.m_dtFileDate2);
			this.ContentArea.Controls.Add(this.m_dtFileDate1);
			this.ContentArea.Controls.Add(this.m_cbFileTimeOperator);
			this.ContentArea.Controls.Add(this.m_cbFileNameOperator);
			this.ContentArea.Controls.Add(this.m_lblNote);
			this.ContentArea.Size = new System.Drawing.Size(544, 243);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button( this.m_btnOK, true );			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(381, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 18;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button( this.m_btnCancel, true );			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(462, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 19;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.Close_Click);
			// 
			// m_lblFolderName
			// 
			this.m_lblFolderName.Location = new System.Drawing.Point(8, 66);
			this.m_lblFolderName.Name = "m_lblFolderName";
			this.m_lblFolderName.Size = new System.Drawing.Size(176, 24);
			this.m_lblFolderName.TabIndex = 22;
			this.m_lblFolderName.Text = "*Look in:";
			this.m_lblFolderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFileName
			// 
			this.m_lblFileName.Location = new System.Drawing.Point(8, 34);
			this.m_lblFileName.Name = "m_lblFileName";
			this.m_lblFileName.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileName.TabIndex = 38;
			this.m_lblFileName.Text = "*Name:";
			this.m_lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_chbIncludeSubfolders
			// 
			this.m_chbIncludeSubfolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_chbIncludeSubfolders.AutoSize = true;
			this.m_chbIncludeSubfolders.Checked = true;
			this.m_chbIncludeSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chbIncludeSubfolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chbIncludeSubfolders.Location = new System.Drawing.Point(208, 90);
			this.m_chbIncludeSubfolders.Name = "m_chbIncludeSubfolders";
			this.m_chbIncludeSubfolders.Size = new System.Drawing.Size(125, 18);
			this.m_chbIncludeSubfolders.TabIndex = 24;
			this.m_chbIncludeSubfolders.Text = "*Include sub-folders";
			// 
			// m_lblFileTime
			// 
			this.m_lblFileTime.Location = new System.Drawing.Point(8, 114);
			this.m_lblFileTime.Name = "m_lblFileTime";
			this.m_lblFileTime.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileTime.TabIndex = 25;
			this.m_lblFileTime.Text = "*File date/time:";
			this.m_lblFileTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFileSize
			// 
			this.m_lblFileSize.Location = new System.Drawing.Point(8, 178);
			this.m_lblFileSize.Name = "m_lblFileSize";
			this.m_lblFileSize.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileSize.TabIndex = 31;
			this.m_lblFileSize.Text = "*File size:";
			this.m_lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cobFolderName
			// 
			this.m_cobFolderName.AllowDrop = true;
			this.m_cobFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cobFolderName.Location = new System.Drawing.Point(192, 66);
			this.m_cobFolderName.MaxLength = 512;
			this.m_cobFolderName.Name = "m_cobFolderName";
			this.m_cobFolderName.Size = new System.Drawing.Size(344, 21);
			this.m_cobFolderName.TabIndex = 23;
			this.m_cobFolderName.SelectionChangeCommitted += new System.EventHandler(this.FolderName_SelectionChangeCommitted);
			// 
			// m_cbFileSizeUnit2
			// 
			this.m_cbFileSizeUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeUnit2.Enabled = false;
			this.m_cbFileSizeUnit2.Items.AddRange(new object[] {
            "*KB",
            "*MB",
            "*GB"});
			this.m_cbFileSizeUnit2.Location = new System.Drawing.Point(427, 210);
			this.m_cbFileSizeUnit2.Name = "m_cbFileSizeUnit2";
			this.m_cbFileSizeUnit2.Size = new System.Drawing.Size(109, 21);
			this.m_cbFileSizeUnit2.TabIndex = 36;
			// 
			// m_numFileSize2
			// 
			this.m_numFileSize2.Enabled = false;
			this.m_numFileSize2.Location = new System.Drawing.Point(329, 210);
			this.m_numFileSize2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.m_numFileSize2.Name = "m_numFileSize2";
			this.m_numFileSize2.Size = new System.Drawing.Size(88, 20);
			this.m_numFileSize2.TabIndex = 35;
			// 
			// m_cbFileSizeOperator
			// 
			this.m_cbFileSizeOperator.AllowDrop = true;
			this.m_cbFileSizeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeOperator.Items.AddRange(new object[] {
            "*Less than",
            "*Greater than"});
			this.m_cbFileSizeOperator.Location = new System.Drawing.Point(192, 178);
			this.m_cbFileSizeOperator.Name = "m_cbFileSizeOperator";
			this.m_cbFileSizeOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileSizeOperator.TabIndex = 32;
			this.m_cbFileSizeOperator.SelectedIndexChanged += new System.EventHandler(this.FileSizeOperator_SelectedIndexChanged);
			// 
			// m_cbFileSizeUnit1
			// 
			this.m_cbFileSizeUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeUnit1.Enabled = false;
			this.m_cbFileSizeUnit1.Items.AddRange(new object[] {
            "*KB",
            "*MB",
            "*GB"});
			this.m_cbFileSizeUnit1.Location = new System.Drawing.Point(427, 178);
			this.m_cbFileSizeUnit1.Name = "m_cbFileSizeUnit1";
			this.m_cbFileSizeUnit1.Size = new System.Drawing.Size(109, 21);
			this.m_cbFileSizeUnit1.TabIndex = 34;
			// 
			// m_dtFileTime2
			// 
			this.m_dtFileTime2.Enabled = false;
			this.m_dtFileTime2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.m_dtFileTime2.Location = new System.Drawing.Point(427, 146);
			this.m_dtFileTime2.Name = "m_dtFileTime2";
			this.m_dtFileTime2.ShowUpDown = true;
			this.m_dtFileTime2.Size = new System.Drawing.Size(109, 20);
			this.m_dtFileTime2.TabIndex = 30;
			// 
			// m_dtFileTime1
			// 
			this.m_dtFileTime1.Enabled = false;
			this.m_dtFileTime1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.m_dtFileTime1.Location = new System.Drawing.Point(427, 114);
			this.m_dtFileTime1.Name = "m_dtFileTime1";
			this.m_dtFileTime1.ShowUpDown = true;
			this.m_dtFileTime1.Size = new System.Drawing.Size(109, 20);
			this.m_dtFileTime1.TabIndex = 28;
			// 
			// m_tbFileName
			// 
			this.m_tbFileName.Location = new System.Drawing.Point(329, 34);
			this.m_tbFileName.MaxLength = 512;
			this.m_tbFileName.Name = "m_tbFileName";
			this.m_tbFileName.Size = new System.Drawing.Size(207, 20);
			this.m_tbFileName.TabIndex = 21;
			// 
			// m_numFileSize1
			// 
			this.m_numFileSize1.Enabled = false;
			this.m_numFileSize1.Location = new System.Drawing.Point(329, 178);
			this.m_numFileSize1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.m_numFileSize1.Name = "m_numFileSize1";
			this.m_numFileSize1.Size = new System.Drawing.Size(88, 20);
			this.m_numFileSize1.TabIndex = 33;
			// 
			// m_dtFileDate2
			// 
			this.m_dtFileDate2.Enabled = false;
			this.m_dtFileDate2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtFileDate2.Location = new System.Drawing.Point(329, 146);
			this.m_dtFileDate2.Name = "m_dtFileDate2";
			this.m_dtFileDate2.Size = new System.Drawing.Size(88, 20);
			this.m_dtFileDate2.TabIndex = 29;
			// 
			// m_dtFileDate1
			// 
			this.m_dtFileDate1.Enabled = false;
			this.m_dtFileDate1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtFileDate1.Location = new System.Drawing.Point(329, 114);
			this.m_dtFileDate1.Name = "m_dtFileDate1";
			this.m_dtFileDate1.Size = new System.Drawing.Size(88, 20);
			this.m_dtFileDate1.TabIndex = 27;
			// 
			// m_cbFileTimeOperator
			// 
			this.m_cbFileTimeOperator.AllowDrop = true;
			this.m_cbFileTimeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileTimeOperator.Items.AddRange(new object[] {
            "*On",
            "*Before",
            "*After"});
			this.m_cbFileTimeOperator.Location = new System.Drawing.Point(192, 114);
			this.m_cbFileTimeOperator.Name = "m_cbFileTimeOperator";
			this.m_cbFileTimeOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileTimeOperator.TabIndex = 26;
			this.m_cbFileTimeOperator.SelectedIndexChanged += new System.EventHandler(this.FileTimeOperator_SelectedIndexChanged);
			// 
			// m_cbFileNameOperator
			// 
			this.m_cbFileNameOperator.AllowDrop = true;
			this.m_cbFileNameOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileNameOperator.Items.AddRange(new object[] {
            "*Contains",
            "*Does not contain",
            "*Starts with",
            "*Ends with"});
			this.m_cbFileNameOperator.Location = new System.Drawing.Point(192, 34);
			this.m_cbFileNameOperator.Name = "m_cbFileNameOperator";
			this.m_cbFileNameOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileNameOperator.TabIndex = 39;
			// 
			// m_lblNote
			// 
			this.m_lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblNote.AutoSize = true;
			this.m_lblNote.Location = new System.Drawing.Point(8, 10);
			this.m_lblNote.Name = "m_lblNote";
			this.m_lblNote.Size = new System.Drawing.Size(150, 13);
			this.m_lblNote.TabIndex = 37;
			this.m_lblNote.Text = "*Enter the search items below.";
			// 
			// DlgSearchFilesAdvanced
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(544, 283);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgSearchFilesAdvanced";
			this.Text = "*Advanced Search";
			this.Load += new System.EventHandler(this.OnLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSearchFilesAdvanced_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region Private members

		/// <summary>
		/// Set by OK_Click when validation fails and consumed by the FormClosing handler.
		/// </summary>
		private bool			m_bCancelClose			=	false;
		private bool			m_bLocalizedCalled		=	false;
		private VProConnection				m_Connection		=	null;
		private VProAuto.IProtectorAuto		m_Protector			=	null;
		/// <summary>
		/// Byte multipliers for the kilobyte, megabyte and gigabyte units, each 1024 times the
		/// previous one.
		/// </summary>
		private ulong									m_ulKilo				=	1024;
		private ulong									m_ulMega				=	1048576;
		private ulong									m_ulGiga				=	1073741824;
		/// <summary>
		/// Static, so every instance and the MinDate and MaxDate properties share the same
		/// open-range bounds.
		/// </summary>
		private static System.DateTime					m_dtMin					=	new System.DateTime( 1900, 1, 1 );
		private static System.DateTime					m_dtMax					=	new System.DateTime( 9000, 1, 1 );
		private string									m_sOPERATOR_CONTAINS;
		private string									m_sOPERATOR_EQUALS;
		private string									m_sOPERATOR_STARTS_WITH;
		private string									m_sOPERATOR_ENDS_WITH;
		/// <summary>
		/// Holds the look-in entries built in LocalizeText; the folder combo is filled from this
		/// list.
		/// </summary>
		private System.Collections.ArrayList			m_alLookIn;
		private string									m_sOPERATOR_DATETIME_ANY_TIME;
		private string									m_sOPERATOR_DATETIME_ON;
		private string									m_sOPERATOR_DATETIME_BEFORE;
		private string									m_sOPERATOR_DATETIME_AFTER;
		private string									m_sOPERATOR_DATETIME_BETWEEN;
		private string									m_sOPERATOR_FILESIZE_ANY_SIZE;
		private string									m_sOPERATOR_FILESIZE_LESS_THAN;
		private string									m_sOPERATOR_FILESIZE_GREATER_THAN;
		private string									m_sOPERATOR_FILESIZE_BETWEEN;
		
		private string									m_sMSG_KILOBYTES;
		private string									m_sMSG_MEGABYTES;
		private string									m_sMSG_GIGABYTES;
		/// <summary>
		/// Null until the caller assigns one or OK_Click builds one; OnLoad reads it and OK_Click
		/// replaces it.
		/// </summary>
		private RestoreSelector							m_sel					=	null;
		#endregion
	}
}
