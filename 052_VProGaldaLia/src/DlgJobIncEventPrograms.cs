using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Edits the programs whose start triggers a backup (the application event trigger). On OK,
	/// Applications is the edited list, NewApplications and RemovedApplications what changed.
	/// </summary>
	public class DlgJobIncEventPrograms : UI.Forms.BaseDialog
	{
		private readonly List<string> m_original;
		private ListBox m_lbPrograms = new ListBox();
		private TextBox m_tbProgram = new TextBox();
		private Button m_btnAdd = new Button(), m_btnBrowse = new Button(), m_btnRemove = new Button();
		private Button m_btnOK = new Button(), m_btnCancel = new Button();

		public DlgJobIncEventPrograms(List<string> applications)
		{
			// A copy, so the caller's list is untouched; null counts as an empty list.
			m_original = new List<string>(applications ?? new List<string>());
			Applications = new List<string>(m_original);
			NewApplications = new List<string>();
			RemovedApplications = new List<string>();

			Text = StringTable.GetString("UIM_MSG_TRIGGER_APPLICATION");
			ClientSize = new System.Drawing.Size(400, 260);
			m_lbPrograms.SetBounds(7, 7, 290, 190);
			m_lbPrograms.Items.AddRange(Applications.ToArray());
			m_tbProgram.SetBounds(7, 205, 290, 21);
			m_btnAdd.SetBounds(305, 205, 88, 23);
			m_btnBrowse.SetBounds(305, 7, 88, 23);
			m_btnRemove.SetBounds(305, 36, 88, 23);
			m_btnAdd.Text = StringTable.GetString("BUTTON_APPLICATION");
			m_btnBrowse.Text = StringTable.GetString("BUTTON_BROWSE");
			m_btnRemove.Text = StringTable.GetString("BUTTON_REMOVE");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
			m_btnOK.SetBounds(224, 8, 80, 23);
			m_btnCancel.SetBounds(312, 8, 80, 23);
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = m_btnOK;
			CancelButton = m_btnCancel;
			ContentArea.Controls.AddRange(new Control[] { m_lbPrograms, m_tbProgram, m_btnAdd, m_btnBrowse, m_btnRemove });
			BaseButtonBar.Controls.AddRange(new Control[] { m_btnOK, m_btnCancel });

			// The text box is cleared even when nothing was added, as for a blank entry or a
			// duplicate.
			m_btnAdd.Click += delegate { AddProgram(m_tbProgram.Text); m_tbProgram.Clear(); };
			m_btnBrowse.Click += Browse_Click;
			m_btnRemove.Click += delegate { RemoveProgram(m_lbPrograms.SelectedItem as string); };
			m_btnOK.Click += delegate
			{
				// Compared ignoring case, and only on OK; until then both change lists are empty.
				// Applications is edited in place, so after Cancel it still holds the edits and
				// callers must check the dialog result.
				NewApplications = Applications.FindAll(a => !m_original.Contains(a, StringComparer.OrdinalIgnoreCase));
				RemovedApplications = m_original.FindAll(a => !Applications.Contains(a, StringComparer.OrdinalIgnoreCase));
			};
		}

		public List<string> Applications { get; private set; }

		public List<string> NewApplications { get; private set; }

		public List<string> RemovedApplications { get; private set; }

		/// <summary>Adds a program by its file name (e.g. "setup.exe"), once.</summary>
		public void AddProgram(string program)
		{
			// Only the file name is kept: "C:\Tools\setup.exe" becomes "setup.exe". A blank name,
			// or one already listed in any case, is skipped.
			program = Path.GetFileName((program ?? "").Trim());
			if (program.Length == 0 || Applications.Contains(program, StringComparer.OrdinalIgnoreCase))
				return;
			Applications.Add(program);
			m_lbPrograms.Items.Add(program);
		}

		public void RemoveProgram(string program)
		{
			if (program == null) return;
			// Removes every entry equal ignoring case, while the list box removes only the exact
			// selected item.
			Applications.RemoveAll(a => string.Equals(a, program, StringComparison.OrdinalIgnoreCase));
			m_lbPrograms.Items.Remove(program);
		}

		private void Browse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "*.exe|*.exe";
				if (dlg.ShowDialog(this) == DialogResult.OK)
					AddProgram(dlg.FileName);
			}
		}
	}
}
