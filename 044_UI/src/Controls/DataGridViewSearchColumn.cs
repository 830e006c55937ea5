/*
 * Defines a grid column that uses DataGridViewSearchCell as its cell template and sorts
 * automatically. Its getter always reports the column as read-only. Public fields hold a Type,
 * show and filter settings, and a column-menu flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace UI.Controls
{
    public class DataGridViewSearchColumn : DataGridViewColumn
    {
        public Type type;

        public SearchableType.ShowAttribute sa = SearchableType.ShowAttribute.Show;
        public SearchableType.FilterAttribute fa = SearchableType.FilterAttribute.Filter;
        public bool ShowOnColumnConfigMenu = true;

        public DataGridViewSearchColumn()
            : base(new DataGridViewSearchCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }
    }
}
