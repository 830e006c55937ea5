using System;
using System.Windows.Forms;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The details pane under the history list: the properties of the selected recovery point
	/// (Image) or file and folder backup (ffh), as name/value rows.
	/// </summary>
	public class UCtrlHistDetails : UserControl
	{
		private ListView m_lvDetails = new ListView();
		private Image m_image;
		private FileFolderHistory m_ffh;

		public UCtrlHistDetails()
		{
			m_lvDetails.Dock = DockStyle.Fill;
			m_lvDetails.View = View.Details;
			m_lvDetails.HeaderStyle = ColumnHeaderStyle.None;
			m_lvDetails.Columns.Add("", 180);
			m_lvDetails.Columns.Add("", 600);
			Controls.Add(m_lvDetails);
		}

		public VProConnection Connection { get; set; }

		/// <summary>The selected row of the history list.</summary>
		public ListViewItem CurrentObject { get; set; }

		public bool IsCalledFromManager { get; set; }

		public Image Image
		{
			get { return m_image; }
			// Setting one source to non-null clears the other, so at most one is shown. Setting
			// null leaves the other source to be shown.
			set { m_image = value; if (value != null) m_ffh = null; ShowDetails(); }
		}

		public FileFolderHistory ffh
		{
			get { return m_ffh; }
			set { m_ffh = value; if (value != null) m_image = null; ShowDetails(); }
		}

		/// <summary>The rows shown, "name: value" each.</summary>
		public string[] Rows
		{
			get
			{
				string[] rows = new string[m_lvDetails.Items.Count];
				for (int i = 0; i < rows.Length; i++)
					rows[i] = m_lvDetails.Items[i].Text + ": " + m_lvDetails.Items[i].SubItems[1].Text;
				return rows;
			}
		}

		private void Add(string key, string value)
		{
			// The key is a string-table name, and a null value shows as empty.
			m_lvDetails.Items.Add(new ListViewItem(new[] { Resources.StringTable.GetString(key), value ?? "" }));
		}

		private void ShowDetails()
		{
			// Clearing first leaves an empty pane when neither source is set.
			m_lvDetails.Items.Clear();
			if (m_image != null)
			{
				Add("COL_TIME", m_image.Timestamp.ToLocalTime().ToString("g"));
				Add("COL_TYPE", m_image.Type.ToString());
				Add("COL_STATUS", m_image.State.ToString());
				Add("COL_SIZE", UIMainUtils.GetSizeString(m_image.Size));
				// The file name is used when there is no display file name.
				Add("COL_LOCATION", m_image.DisplayFilename ?? m_image.Filename);
				Add("LABEL_DESCRIPTION", m_image.Description);
			}
			else if (m_ffh != null)
			{
				Add("COL_NAME", m_ffh.DisplayName);
				Add("COL_DATE_MODIFIED", m_ffh.ModDate.ToLocalTime().ToString("g"));
				Add("COL_STATUS", m_ffh.State.ToString());
				Add("COL_LOCATION", m_ffh.Destination);
			}
		}
	}
}
