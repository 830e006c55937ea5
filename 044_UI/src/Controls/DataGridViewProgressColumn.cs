/*
 * Column whose cell template is a progress cell, so each new row receives a cloned progress cell.
 */
using System.Windows.Forms;
using UI.Properties;

namespace UI.Controls
{
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        #region Constructors

        public DataGridViewProgressColumn() 
            : base(new DataGridViewProgressCell())
        {
        }

        #endregion

    }
}
