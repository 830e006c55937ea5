using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Management;
using UI.Forms;
using PqActiveDirectory;
using VPro.Resources;

namespace VPro.GaldaLia
{
	public partial class DlgComputerBrowser : BaseDialog
	{
		private int m_iCurrentSortColumn = 0;
		private bool m_bCurrentSortAscending = true;
		ArrayList m_selectedMachines = new ArrayList();

		public DlgComputerBrowser()
		{
			InitializeComponent();

			try
			{
				// Asks WMI on the local machine for its own domain to fill the search context by
				// default.
				ManagementPath path = new ManagementPath();
				path.Server = System.Environment.MachineName;
				path.NamespacePath = "root\\CIMV2";
				path.RelativePath = String.Concat("Win32_ComputerSystem.Name='",
					System.Environment.MachineName,
					"'");
				ManagementObject obj = new ManagementObject(path);
				tbContext.Text = obj["Domain"].ToString();
			}
			catch (Exception er)
			{
				// A failed lookup only shows an alert; the dialog still opens with an empty
				// context the user can type.
				AlertDialog.Show(er.Message);
			}

			LoadStrings();

			// The initial sorter must match m_iCurrentSortColumn and m_bCurrentSortAscending so
			// the first column click toggles direction correctly.
			lvResults.ListViewItemSorter = new CompareSearchResults(m_iCurrentSortColumn, m_bCurrentSortAscending);
		}

		/// <summary>
		/// Nothing to do.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_SELECT_MACHINES");
			lblContext.Text = StringTable.GetString("LABEL_CONTEXT");
			lblNameFilter.Text = StringTable.GetString("LABEL_NAME_FILTER");
			this.btnSearch.Text = StringTable.GetString("UIM_BUTTON_SEARCH");
			lblResults.Text = StringTable.GetString("LABEL_RESULTS");
			this.btnSelect.Text = StringTable.GetString("BUTTON_OK");
			this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
			chName.Text = StringTable.GetString("CH_COMPUTERBROWSER_NAME");
			chAgentAvailable.Text = StringTable.GetString("CH_COMPUTERBROWSER_AGENTAVAILABLE");
			chAgentVersion.Text = StringTable.GetString("COL_FEATURE_VERSION");
			ttToolTip.SetToolTip(tbContext, StringTable.GetString("TOOLTIP_CONTEXT"));
			ttToolTip.SetToolTip(tbNameFilter, StringTable.GetString("TOOLTIP_FILTER"));
		}


		private void btnSearch_Click(object sender, EventArgs e)
		{
			lvResults.Items.Clear();
			// Both buttons stay disabled during the synchronous search; Select is only enabled
			// again when a row is chosen.
			btnSearch.Enabled = false;
			btnSelect.Enabled = false;
			ArrayList arrResults = null;
			ArrayList arrResultsError = null;
			bool bAgentInstalled = false;
			Cursor.Current = Cursors.WaitCursor;
			bool bSearchResult = false;
			try
			{
				arrResults = new ArrayList();
				arrResultsError = null;
				ActiveDirectoryConfig adc = new ActiveDirectoryConfig();
				string strFilter = tbNameFilter.Text;
				const string ALL = "*";

				// replace empty box with a wildcard
				if (strFilter == "")
				{
					strFilter = ALL;
				}

				// if the user forgot any wildcards, add them automagically
				if (strFilter.IndexOf(ALL) == -1)
				{
					// A filter without '*' is wrapped on both sides, so "web" becomes "*web*"; a
					// filter that already has one is passed unchanged.
					strFilter = ALL + strFilter + ALL;
				}

				bSearchResult = adc.Search(tbContext.Text, null, null, null, strFilter, ref arrResults, ref arrResultsError);
			}
			catch (Exception)
			{
				// Any failure in the search shows one generic message and leaves the list empty.
				AlertDialog.Show(StringTable.GetString("ERR_MSG_SELECT_MACHINES"), Text);
				bSearchResult = false;
			}

			// If we found any matching machines (with different versions of the agent installed) populate the list
			if (bSearchResult && arrResults != null)
			{
				foreach (DirectoryEntry entry in arrResults)
				{
					bAgentInstalled = false;
					// Each row holds name, yes/no and version in that column order, which
					// CompareSearchResults relies on by index.
					ListViewItem item = new ListViewItem((string)entry.Properties["name"][0], 0);
					string strYes = StringTable.GetString("MSG_YES");
					string strNo = StringTable.GetString("MSG_NO");
					string strAgentVersion = string.Empty;
					foreach (string spn in entry.Properties["serviceprincipalname"])
					{
						// Stops at the first SPN that names an agent, so its version is the one
						// shown.
						bAgentInstalled = IsAgentInstalled(spn, ref strAgentVersion);
						if (bAgentInstalled)
						{
							break;
						}
					}

					if (bAgentInstalled)
					{
						item.SubItems.Add(strYes);
						item.SubItems.Add(strAgentVersion);
					}
					else
					{
						item.SubItems.Add(strNo);
						item.SubItems.Add(string.Empty);
					}

					lvResults.Items.Add(item);
				}
			}

			Cursor.Current = Cursors.Default;
			btnSearch.Enabled = true;

			if (lvResults.Items.Count > 0)
			{
				// With results, Enter picks a machine; without them it runs the search again.
				this.AcceptButton = btnSelect;
				lvResults.Focus();
			}
			else
			{
				this.AcceptButton = btnSearch;
			}
		}


		private bool IsAgentInstalled(string spn, ref string sAgentVersion)
		{
			bool bAgentInstalled = false;
			sAgentVersion = string.Empty;
			// For the current agent the version sits between the prefix and the first '/'.
			if (spn.StartsWith(VProConsts.AGENT_SERVICE_PRINCIPAL_NAME))
			{
				bAgentInstalled = true;
				if (spn.Length > VProConsts.AGENT_SERVICE_PRINCIPAL_NAME.Length)
				{
					int indexVersion = VProConsts.AGENT_SERVICE_PRINCIPAL_NAME.Length;
					// Assumes a '/' follows the prefix; without one IndexOf gives -1 and the
					// length turns negative.
					int length = spn.IndexOf("/") - indexVersion;
					sAgentVersion = spn.Substring(indexVersion, length).Trim();
				}
			}
			else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_BESR, ref sAgentVersion))
			{
				bAgentInstalled = true;
			}
			else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_LSR, ref sAgentVersion))
			{
				bAgentInstalled = true;
			}
			else if (IsPreviousAgentInstalled(spn, VProConsts.AGENT_NAME_V2I, ref sAgentVersion))
			{
				bAgentInstalled = true;
			}

			return bAgentInstalled;
		}


		private bool IsPreviousAgentInstalled(string spn, string agentName, ref string sAgentVersion)
		{
			sAgentVersion = string.Empty;
			// For older agents the version is taken as everything before the first '/'.
			if (spn.Contains(agentName))
			{
				int indexSpn = spn.IndexOf("/");
				sAgentVersion = spn.Substring(0, indexSpn);
				return true;
			}

			return false;

		}

		private void lvResults_Enter(object sender, EventArgs e)
		{
			// better ease of use to have the top item selected
			if ((lvResults.Items.Count > 0) && (lvResults.SelectedItems.Count == 0))
			{
				lvResults.Items[0].Selected = true;
			}
		}

		private void lvResults_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvResults.SelectedItems.Count > 0)
			{
				btnSelect.Enabled = true;
			}
			else
			{
				btnSelect.Enabled = false;
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			// Selections add to the list, so pressing Select more than once can add the same name
			// twice.
			foreach (ListViewItem item in lvResults.SelectedItems)
			{
				m_selectedMachines.Add(item.Text);
			}
		}

		public ArrayList SelectedMachines
		{
			get
			{
				return m_selectedMachines;
			}
		}

		[System.ComponentModel.Description("Whether to allow multi-select in the results list.")]
		public bool AllowMultiSelect
		{
			get
			{
				return this.lvResults.MultiSelect;
			}
			set
			{
				this.lvResults.MultiSelect = value;
			}
		}

		/// <summary>
		/// Sorting.  If sorting on a new column, sort in ascending. If sorting on an old
		/// column, sort using the opposite of the current way.
		/// </summary>
		private void Results_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Get the column that was just clicked.
			int iNewSortColumn = e.Column;

			// A click on the sorted column flips the direction; a click on any other column starts
			// ascending.
			if (iNewSortColumn == m_iCurrentSortColumn)
			{
				// If sorting using the current sorting criteria, reverse the order.
				m_bCurrentSortAscending = !m_bCurrentSortAscending;
			}
			else
			{
				// Sort in ascending order.
				m_bCurrentSortAscending = true;
			}

			// Set the current sort column.
			// If they clicked the column we're already sorting on, this should be the same
			// so no harm done.
			m_iCurrentSortColumn = iNewSortColumn;

			CompareSearchResults objComparer =
				new CompareSearchResults(iNewSortColumn, m_bCurrentSortAscending);

			// Assigning a new sorter makes the ListView sort again at once.
			lvResults.ListViewItemSorter = objComparer;
		}
	}


	/// <summary>
	/// This class compares search results.
	/// </summary>
	class CompareSearchResults : IComparer
	{
		public int	Column;		// Which column will be compared.
		public bool Ascending;	// Whether or not to use ascending sort order.

		public CompareSearchResults(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}
		#region IComparer Members

		int IComparer.Compare(Object x, Object y)
		{
			// Null sorts before any item; the comparison is ordinal-by-culture string order, so
			// versions compare as text.
			if (x == null ) return -1;
			if (y == null) return 1;

			int retVal = 0;

			// Cast x and y to ListViewItems.
			ListViewItem lvX = x as ListViewItem;
			ListViewItem lvY = y as ListViewItem;

			// Get the text of the two items.
			String sX = lvX.SubItems[Column].Text;
			String sY = lvY.SubItems[Column].Text;

			// Perform a standard string comparison.
			retVal = sX.CompareTo(sY);

			// Sort by name if we sorted by agent availability and it is a tie.
			if ((retVal == 0) && (Column == 1)) //agent available
			{
				string sNameX = lvX.SubItems[0].Text;
				sY = lvY.SubItems[0].Text;
				retVal = sNameX.CompareTo(sY);
			}

			// Multiply the comparison by -1 if the user wants to sort descending.
			if (Ascending == false)
				retVal *= -1;

			// Finally, return the comparison value.
			return(retVal);
		}
		#endregion
	}
}
