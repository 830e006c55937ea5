using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UI.Localization;

namespace UI.Forms
{
	/// <summary>
	/// Base of every form: localizes itself once on load (PreLocalizeText, the string-table keys
	/// of its controls, then LocalizeText), fires events safely and keeps per-user settings under
	/// its SettingsKey.
	/// </summary>
	public class SymForm : Form, UI.IContextHelp, System.Configuration.IPersistComponentSettings
	{
		private readonly List<Control> excludedControls = new List<Control>();
		private bool localized;
		private bool saveSettings = true;
		internal readonly UserSettings userSettings = new UserSettings();

		public SymForm()
		{
		}

		public bool SaveSettings { get { return saveSettings; } set { saveSettings = value; } }

		public string SettingsKey
		{
			// The getter returns the form's Name, while the setter writes only to the user
			// settings.
			get { return Name; }
			set { userSettings.SettingsKey = value; }
		}

		public void LoadComponentSettings() { userSettings.Reload(); }

		public void ResetComponentSettings() { userSettings.Reset(); }

		/// <summary>Saves the settings unless SaveSettings is off; a configuration error is ignored.</summary>
		public void SaveComponentSettings()
		{
			// In the designer nothing is saved.
			if (saveSettings && !DesignMode)
			{
				try
				{
					userSettings.Save();
				}
				catch (System.Configuration.ConfigurationException)
				{
					// Cannot write to the user's configuration file: keep running.
				}
			}
		}

		public virtual string ContextHelpTopicID { get { return string.Empty; } }

		public virtual bool IsHelpRequired { get { return false; } }

		public virtual void LocalizeText()
		{
			LocalizeStaticText();
			LocalizeDynamicText();
		}

		protected virtual void PreLocalizeText() { }

		protected virtual void LocalizeStaticText() { }

		protected virtual void LocalizeDynamicText() { }

		protected void ExcludeControlFromLocalization(Control control)
		{
			excludedControls.Add(control);
		}

		internal void LocalizeOnce()
		{
			if (localized || DesignMode)
				return;
			// The flag is set before the steps run, so a second call, even from inside one of
			// them, returns at once.
			localized = true;
			// Runs before the string-table pass, so a subclass can call
			// ExcludeControlFromLocalization here. Exclusions added after first load have no
			// effect.
			PreLocalizeText();
			ControlLocalizer.Localize(this, excludedControls);
			LocalizeText();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Localizes before base.OnLoad so that Load handlers already see translated text.
			LocalizeOnce();
			base.OnLoad(e);
		}

		/// <summary>Invokes each handler of the delegate; a handler's exception is swallowed.</summary>
		protected void FireEvent(Delegate del, params object[] args)
		{
			// A null argument array means no handler is called at all.
			if (del == null || args == null)
				return;
			// Each handler is called on its own so that one that throws does not stop the rest.
			// This includes argument-count or type mismatches, which DynamicInvoke raises.
			foreach (Delegate d in del.GetInvocationList())
			{
				try
				{
					d.DynamicInvoke(args);
				}
				catch
				{
				}
			}
		}
	}

	public class PelvetroForm : SymForm
	{
	}

	/// <summary>
	/// A form that keeps its size and location per user (UserSettings under the form's Name).
	/// </summary>
	public class PersistedSettingsForm : SymForm
	{
		private bool persistLocation = true;
		private bool persistSize = true;

		public bool PersistLocation { get { return persistLocation; } set { persistLocation = value; } }

		public bool PersistSize { get { return persistSize; } set { persistSize = value; } }

		internal virtual void SaveFormSettings(UserSettings userSettings) { }

		internal virtual void RestoreFormSettings(UserSettings userSettings) { }

		protected virtual void PreRestoreFormSettings() { }

		protected virtual void PostRestoreFormSettings() { }

		protected override void OnLoad(EventArgs e)
		{
			// SymForm.OnLoad, reached through base.OnLoad, calls LocalizeOnce again; the flag
			// makes that a no-op.
			LocalizeOnce();
			if (!DesignMode)
			{
				// The key has to be set from Name before the restore, so the form reads the same
				// settings it saved on close.
				SettingsKey = Name;
				PreRestoreFormSettings();
				// Restore is skipped only when both size and location are off. The Pre and Post
				// hooks run either way.
				if (PersistSize || PersistLocation)
					RestoreFormSettings(userSettings);
				PostRestoreFormSettings();
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (SaveSettings && !DesignMode)
			{
				// The key is set again in case Name changed after load.
				SettingsKey = Name;
				SaveFormSettings(userSettings);
				SaveComponentSettings();
			}
			base.OnFormClosed(e);
		}
	}

	/// <summary>
	/// A dialog with a content area over a button bar; subclasses add their controls to those two.
	/// </summary>
	public class BaseDialog : SymForm
	{
		protected Panel ContentArea;
		protected UI.Controls.ButtonBar BaseButtonBar;

		/// <summary>The theme's content-area colour, for controls that sit on a dialog's content area.</summary>
		public static Color ContentAreaBackgroundColor { get { return UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor; } }

		public BaseDialog()
		{
			// Layout is held until both panels are in place.
			SuspendLayout();
			ContentArea = new Panel();
			ContentArea.Name = "ContentArea";
			ContentArea.Dock = DockStyle.Fill;
			ContentArea.BackColor = UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
			BaseButtonBar = new UI.Controls.ButtonBar();
			BaseButtonBar.Name = "BaseButtonBar";
			Controls.Add(ContentArea);
			Controls.Add(BaseButtonBar);
			ResumeLayout(false);
		}
	}

	public class ContentAreaDesigner : ControlDesigner
	{
	}

	/// <summary>A question with one button per MessageBoxButtons choice; ShowDialog answers the pressed button.</summary>
	public class QuestionDialog : BaseDialog
	{
		public QuestionDialog(string caption, string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
			: this(caption, null, text, buttons, defaultButton)
		{
		}

		public QuestionDialog(string title, string header, string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			// A null title or text shows as empty.
			Text = title ?? string.Empty;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(400, 150);

			Label labelText = new Label();
			labelText.Text = text ?? string.Empty;
			labelText.Dock = DockStyle.Fill;
			labelText.Padding = new Padding(12);
			labelText.Font = UI.Themes.Enterprise.AlertDialog.TextFont;
			// The text label is added first, so it is docked last and fills what the header
			// leaves.
			ContentArea.Controls.Add(labelText);
			if (!string.IsNullOrEmpty(header))
			{
				Label labelHeader = new Label();
				labelHeader.Text = header;
				labelHeader.Dock = DockStyle.Top;
				labelHeader.AutoSize = true;
				labelHeader.Padding = new Padding(12, 12, 12, 0);
				labelHeader.Font = UI.Themes.Enterprise.AlertDialog.HeaderFont;
				ContentArea.Controls.Add(labelHeader);
			}

			List<UI.Controls.SymButton> created = new List<UI.Controls.SymButton>();
			foreach (DialogResult result in Choices(buttons))
			{
				UI.Controls.SymButton button = new UI.Controls.SymButton();
				button.DialogResult = result;
				button.Name = "button" + result;
				// Looks up e.g. "BUTTON_YES" for DialogResult.Yes.
				button.Text = UI.Resources.StringTable.GetString("BUTTON_" + result.ToString().ToUpperInvariant());
				button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
				button.Size = new Size(75, 23);
				button.Top = 8;
				BaseButtonBar.Controls.Add(button);
				created.Add(button);
			}
			// Escape answers Cancel, or No when there is no Cancel. With OK alone, Escape does
			// nothing.
			CancelButton = created.Find(b => b.DialogResult == DialogResult.Cancel) ?? created.Find(b => b.DialogResult == DialogResult.No);
			UI.Controls.ButtonAligner aligner = new UI.Controls.ButtonAligner();
			// Buttons are placed right to left, 8 px from the edge and 6 px apart. At width 400
			// with OK/Cancel, Cancel's Left is 317 and OK's is 236.
			int right = ClientSize.Width - 8;
			for (int i = created.Count - 1; i >= 0; i--)
			{
				created[i].Left = right - created[i].Width;
				right = created[i].Left - 6;
				aligner.AddControl(created[i]);
			}
			aligner.Layout();
			// The index is clamped to the buttons present: Button3 on OKCancel focuses Cancel.
			int index = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
			UI.Controls.SymButton focused = created[Math.Min(index, created.Count - 1)];
			AcceptButton = focused;
			ActiveControl = focused;
		}

		private static DialogResult[] Choices(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
				case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
				case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
				case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
				case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
				// Covers OK and any value not listed above.
				default: return new[] { DialogResult.OK };
			}
		}
	}

	/// <summary>The task list a progress box works through.</summary>
	public class ProgressDialog
	{
		public enum ProgressControlStyle { Continuous, Indeterminate }

		public class Task
		{
			private int minimum;
			private int maximum = 100;
			private int step = 1;
			private int value;

			public int Minimum { get { return minimum; } set { minimum = value; } }
			public int Maximum { get { return maximum; } set { maximum = value; } }
			public int Step { get { return step; } set { step = value; } }
			public int Value { get { return value; } set { this.value = value; } }
			public ProgressControlStyle Style { get; set; }
			public string Description { get; set; }

			/// <summary>Advances Value by Step, never past Maximum.</summary>
			public void PerformStep()
			{
				// Only Maximum is enforced. A negative Step can take Value below Minimum, and the
				// Value setter clamps nothing.
				value = Math.Min(maximum, value + step);
			}
		}
	}
}
