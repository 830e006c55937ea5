using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UI.Localization;

namespace UI.Controls
{
	public class SymButton : Button
	{
	}

	public class PelvetroButton : SymButton
	{
	}

	/// <summary>Base of localizable user controls and dialog/wizard pages.</summary>
	public class SymUserControl : UserControl
	{
		/// <summary>Replaces string-table keys in this control's texts and registered properties.</summary>
		public virtual void LocalizeText()
		{
			ControlLocalizer.Localize(this, null);
		}
	}

	public class PelvetroUserControl : SymUserControl
	{
	}

	internal class ButtonBarDesigner : ControlDesigner
	{
	}

	/// <summary>A one-line label that ends its text with an ellipsis when it does not fit.</summary>
	public class AutoFitLabel : Label
	{
		public enum AlignStyles { Left, Center, Right }

		public enum EllipisStyles { End, Path }

		private AlignStyles alignStyle = AlignStyles.Left;
		private EllipisStyles ellipisStyle = EllipisStyles.End;

		public AlignStyles AlignStyle { get { return alignStyle; } set { alignStyle = value; Invalidate(); } }

		public EllipisStyles EllipisStyle { get { return ellipisStyle; } set { ellipisStyle = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter
				| (ellipisStyle == EllipisStyles.Path ? TextFormatFlags.PathEllipsis : TextFormatFlags.EndEllipsis)
				| (alignStyle == AlignStyles.Center ? TextFormatFlags.HorizontalCenter : alignStyle == AlignStyles.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
			if (!UseMnemonic)
				flags |= TextFormatFlags.NoPrefix;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
		}
	}

	/// <summary>Gives a row of buttons one width, wide enough for the longest text, and packs them.</summary>
	public class ButtonAligner
	{
		public enum ANCHOR { HORIZONTAL, VERTICAL }

		private const int Spacing = 6;
		private readonly List<Control> buttons = new List<Control>();

		public void AddControl(Control button)
		{
			buttons.Add(button);
		}

		/// <summary>Every button gets the widest preferred (or current) width.</summary>
		public void Resize()
		{
			int width = 0;
			foreach (Control button in buttons)
				width = Math.Max(width, Math.Max(button.Width, button.GetPreferredSize(Size.Empty).Width));
			foreach (Control button in buttons)
				button.Width = width;
		}

		/// <summary>Resizes, then packs the buttons right-aligned at their former right edge.</summary>
		public void Layout()
		{
			if (buttons.Count == 0)
				return;
			int right = 0;
			foreach (Control button in buttons)
				right = Math.Max(right, button.Right);
			Resize();
			List<Control> ordered = new List<Control>(buttons);
			ordered.Sort((a, b) => b.Left.CompareTo(a.Left));
			foreach (Control button in ordered)
			{
				button.Left = right - button.Width;
				right = button.Left - Spacing;
			}
		}

		/// <summary>
		/// Resizes, then places the buttons after relativeTo: to its right (HORIZONTAL) or below it
		/// (VERTICAL). With fitRelative the buttons keep their right edge and relativeTo is narrowed
		/// to make room for them.
		/// </summary>
		public void Layout(ANCHOR anchor, Control relativeTo, bool fitRelative)
		{
			if (buttons.Count == 0)
				return;
			int right = 0;
			foreach (Control button in buttons)
				right = Math.Max(right, button.Right);
			Resize();
			if (anchor == ANCHOR.VERTICAL)
			{
				int top = relativeTo.Bottom + Spacing;
				foreach (Control button in buttons)
				{
					button.Left = relativeTo.Left;
					button.Top = top;
					top = button.Bottom + Spacing;
				}
				return;
			}
			int total = -Spacing;
			foreach (Control button in buttons)
				total += button.Width + Spacing;
			int left = fitRelative ? right - total : relativeTo.Right + Spacing;
			if (fitRelative)
				relativeTo.Width = Math.Max(0, left - Spacing - relativeTo.Left);
			foreach (Control button in buttons)
			{
				button.Left = left;
				button.Top = relativeTo.Top + (relativeTo.Height - button.Height) / 2;
				left = button.Right + Spacing;
			}
		}
	}

	/// <summary>Lines up a second column of controls just right of the widest first-column control.</summary>
	public class ControlAligner
	{
		private readonly List<Control> column1 = new List<Control>();
		private readonly List<Control> column2 = new List<Control>();
		private int padding = 6;

		public int Padding { get { return padding; } set { padding = value; } }

		public void AddControls(Control label, Control value)
		{
			column1.Add(label);
			column2.Add(value);
		}

		public void LayoutColumn2()
		{
			LayoutColumn2(true);
		}

		/// <summary>
		/// Moves column 2 to the widest column-1 right edge plus Padding; with keepRightEdge each
		/// column-2 control also keeps its right edge (its width changes).
		/// </summary>
		public void LayoutColumn2(bool keepRightEdge)
		{
			int left = 0;
			foreach (Control label in column1)
				if (label.Visible || !label.IsHandleCreated)
					left = Math.Max(left, label.Right);
			left += padding;
			foreach (Control value in column2)
			{
				// A caption may stand alone (no value): it counts for the width only.
				if (value == null)
					continue;
				int right = value.Right;
				value.Left = left;
				if (keepRightEdge && !value.AutoSize && right > left)
					value.Width = right - left;
			}
		}
	}

	/// <summary>
	/// A list that asks before each add or remove (Adding/Removing may cancel) and reports after it
	/// (Added/Removed), with the collection as sender.
	/// </summary>
	public class ArrangedItemsCollection<T> : Collection<T>
	{
		public event ArrangedItemAddingHandler<T> ArrangedItemAdding;
		public event ArrangedItemAddedHandler<T> ArrangedItemAdded;
		public event ArrangedItemRemovingHandler<T> ArrangedItemRemoving;
		public event ArrangedItemRemovedHandler<T> ArrangedItemRemoved;

		protected override void InsertItem(int index, T item)
		{
			bool cancel = false;
			if (ArrangedItemAdding != null)
				ArrangedItemAdding(this, item, index, ref cancel);
			if (cancel)
				return;
			base.InsertItem(index, item);
			if (ArrangedItemAdded != null)
				ArrangedItemAdded(this, item, index);
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			bool cancel = false;
			if (ArrangedItemRemoving != null)
				ArrangedItemRemoving(this, item, index, ref cancel);
			if (cancel)
				return;
			base.RemoveItem(index);
			if (ArrangedItemRemoved != null)
				ArrangedItemRemoved(this, item, index);
		}

		protected override void ClearItems()
		{
			for (int i = Count - 1; i >= 0; i--)
				RemoveItem(i);
		}

		protected override void SetItem(int index, T item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}
	}

	/// <summary>Holds the commands by name and hands out the executor that fits each kind of trigger.</summary>
	public class CommandManager
	{
		private readonly CommandCollection commands;
		private readonly Dictionary<Type, Executor> executors = new Dictionary<Type, Executor>();

		public CommandManager()
		{
			commands = new CommandCollection(this);
		}

		public CommandCollection Commands { get { return commands; } }

		public Executor GetExecutor(object trigger)
		{
			Type kind = trigger is ToolBarButton ? typeof(ToolBarButton) : trigger is PelvetroSidebarItem ? typeof(PelvetroSidebarItem) : typeof(object);
			Executor executor;
			if (!executors.TryGetValue(kind, out executor))
			{
				executor = kind == typeof(ToolBarButton) ? new ToolbarCommandExecutor() : kind == typeof(PelvetroSidebarItem) ? new PelvetroSidebarItemCommandExecutor() : new Executor();
				executors[kind] = executor;
			}
			return executor;
		}

		public class CommandCollection
		{
			private readonly CommandManager manager;
			private readonly Dictionary<string, Command> byName = new Dictionary<string, Command>();

			internal CommandCollection(CommandManager manager)
			{
				this.manager = manager;
			}

			public void Add(Command command)
			{
				byName.Add(command.Name, command);
				command.Manager = manager;
			}

			public void Remove(string name)
			{
				Command command;
				if (byName.TryGetValue(name, out command))
				{
					byName.Remove(name);
					command.Manager = null;
				}
			}

			public bool Contains(string name)
			{
				return byName.ContainsKey(name);
			}
		}
	}
}

namespace UI.Controls
{
	/// <summary>Key handling shared by the console's list views.</summary>
	public static class SpecialListViewHandlers
	{
		/// <summary>Ctrl+A selects every item of a multi-select list view.</summary>
		public static void OnKeyDown(object sender, KeyEventArgs e)
		{
			ListView list = sender as ListView;
			if (list == null || !list.MultiSelect || !e.Control || e.KeyCode != Keys.A)
				return;
			list.BeginUpdate();
			foreach (ListViewItem item in list.Items)
				item.Selected = true;
			list.EndUpdate();
			e.Handled = true;
		}
	}
}
