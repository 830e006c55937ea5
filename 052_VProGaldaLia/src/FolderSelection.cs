/*
 * Represents one folder chosen for backup as a ListView row. The row holds the folder path, an
 * optional display name, a flag for including subfolders, a list of extension groups, an order
 * number and an icon index. The setters and AddExtensionGroup only change fields; the visible row
 * text and icon are written only when ShowProperties runs, so call it after each change. Name
 * falls back to the folder path when no display name was given.
 */
using System.Windows.Forms;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	public class FolderSelection : ListViewItem
	{

		string m_sDisplayName;

		string m_sFolderName;

		bool m_bIncludeSubfolders;

		System.Collections.ArrayList m_alExtGroups = new System.Collections.ArrayList();

		int m_iOrderNumber;

		/// <summary>
		/// Defaults to the folder-backup image from ImageService; IconIndex can replace it, but the
		/// change reaches the row only through ShowProperties.
		/// </summary>
		int m_iImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP);

		public FolderSelection()
		{
		}

		public FolderSelection( string sFolderName)
		{
			this.m_sFolderName = sFolderName;
		}

		public FolderSelection( string sDisplayName, string sFolderName )
		{
			this.m_sDisplayName = sDisplayName;
			this.m_sFolderName = sFolderName;
		}

		public string FolderName
		{
			get
			{
				return m_sFolderName;
			}
			set
			{
				m_sFolderName = value;
			}
		}

		public bool IncludeSubfolders
		{
			get
			{
				return this.m_bIncludeSubfolders;
			}
			set
			{
				this.m_bIncludeSubfolders = value;
			}
		}

		public void AddExtensionGroup( DisplayExtensionGroup eg )
		{
			m_alExtGroups.Add( eg );
		}
		public void ClearExtensionGroups()
		{
			m_alExtGroups.Clear();
		}

		public DisplayExtensionGroup[] ExtensionGroups
		{
			get
			{
				return (DisplayExtensionGroup[])m_alExtGroups.ToArray(typeof(DisplayExtensionGroup));
			}
		}

		public int OrderNumber
		{
			get
			{
				return this.m_iOrderNumber;
			}
			set
			{
				this.m_iOrderNumber = value;
			}
		}

		public int IconIndex
		{
			get
			{
				return this.m_iImageIndex;
			}
			set
			{
				this.m_iImageIndex = value;
			}
		}

		/// <summary>
		/// Only a null display name falls back to the folder path, so the one-argument constructor
		/// shows the path itself.
		/// </summary>
		public string Name
		{
			get
			{
				if( m_sDisplayName != null )
				{
					return m_sDisplayName;
				}
				return m_sFolderName;
			}
		}

		public string DisplayName
		{
			get
			{
				return this.m_sDisplayName;
			}
		}

		/// <summary>
		/// Builds the second-column summary: with subfolders on and groups named A and B it yields
		/// the subfolders text, "; ", then "A, B". With no groups the all-files text is appended
		/// instead. The ", " separator is skipped after the last group.
		/// </summary>
		public string Properties
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				if( m_bIncludeSubfolders )
				{
					sb.Append( StringTable.GetString("MSG_SUBFOLDERS") );
					sb.Append("; ");
				}
				if( m_alExtGroups.Count > 0)
				{
					for(int i=0; i < m_alExtGroups.Count; ++i)
					{
						DisplayExtensionGroup deg = (DisplayExtensionGroup)m_alExtGroups[i];
						sb.Append(deg.Name);
						if( i != (m_alExtGroups.Count -1) )
						{
							sb.Append(", ");
						}
					}
				}
				else
				{
					sb.Append( StringTable.GetString("UIM_MSG_ALL_FILES") );
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Call this method to make it show up all pretty
		/// </summary>
		public void ShowProperties()
		{
			// Clearing first and inserting at 0 and 1 means repeated calls replace the name and
			// summary columns instead of piling up extra sub-items.
			this.SubItems.Clear();
			this.SubItems.Insert(0,
				new ListViewItem.ListViewSubItem((ListViewItem)this,
				this.Name));
			this.SubItems.Insert(1,
				new ListViewItem.ListViewSubItem((ListViewItem)this,
				this.Properties));
			this.ImageIndex = this.m_iImageIndex;
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
} // VPro.GaldaLia
