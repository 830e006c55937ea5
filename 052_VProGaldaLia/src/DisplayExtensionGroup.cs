using System;
using System.Linq;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A file type group (name and extensions) of the file and folder backup, as a list row; it
	/// is built from, and turned back into, the engine's FileBackup.ExtensionGroup.
	/// </summary>
	public class DisplayExtensionGroup : ListViewItem
	{
		public enum GroupType { Default, System, User }

		public DisplayExtensionGroup()
		{
			Id = Guid.NewGuid().ToString("B");
			Name = "";
			Extensions = new string[0];
			Type = GroupType.User;
		}

		public DisplayExtensionGroup(FileBackup.ExtensionGroup group) : this()
		{
			Id = group.Id;
			Name = group.Name;
			FileBackup.ExtensionGroupClass cls = group as FileBackup.ExtensionGroupClass;
			if (cls != null)
				Extensions = cls.GetExtensions().Select(Convert.ToString).Where(s => s.Length > 0).ToArray();
			Type = Id != null && Id.StartsWith("EXTENSION_GROUP_") ? GroupType.Default : GroupType.User;
		}

		public string Id { get; set; }
		public new string Name { get; set; }
		public string[] Extensions { get; set; }
		public GroupType Type { get; set; }
		public int OrderNumber { get; set; }
		public int IconIndex { get; set; }

		public FileBackup.ExtensionGroup GetExtensionGroup()
		{
			FileBackup.ExtensionGroup group = new FileBackup.ExtensionGroupClass();
			group.Id = Id;
			group.Name = Name;
			foreach (string ext in Extensions ?? new string[0])
				group.AddExtension(ext);
			return group;
		}

		public void ShowProperties()
		{
			Text = Name;
			ImageIndex = IconIndex;
			Tag = this;
			SubItems.Clear();
			Text = Name;
			SubItems.Add(string.Join("; ", Extensions ?? new string[0]));
		}
	}
}

namespace VPro.GaldaLia
{
	/// <summary>The kinds of file type group the selection lists sort by: predefined groups come first.</summary>
	public static class ExtGroupType
	{
		public const DisplayExtensionGroup.GroupType Predefined = DisplayExtensionGroup.GroupType.Default;
	}
}
