using System;
using System.Drawing;
using System.Windows.Forms;
using VProAuto;

namespace VPro.GaldaLia
{
	/// <summary>The engine's event log in a dialog of its own: the Advanced view's events page with a Close button.</summary>
	public class DlgViewEvents : UI.Forms.BaseDialog
	{
		private AdvPageEvents m_PageEvents;
		private UI.Controls.SymButton m_btnClose;

		public DlgViewEvents(IProtectorAuto protector)
		{
			m_PageEvents = new AdvPageEvents(new VProConnection(protector, protector.ConnectedComputer));
			m_PageEvents.Dock = DockStyle.Fill;
			m_btnClose = new UI.Controls.SymButton();
			m_btnClose.DialogResult = DialogResult.Cancel;
			m_btnClose.Dock = DockStyle.Right;
			ContentArea.Controls.Add(m_PageEvents);
			BaseButtonBar.Controls.Add(m_btnClose);
			CancelButton = m_btnClose;
			ClientSize = new Size(640, 480);
			LocalizeText();
		}

		public override void LocalizeText()
		{
			Text = Resources.StringTable.GetString("LABEL_EVENTS_TITLE");
			m_btnClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
		}
	}
}
