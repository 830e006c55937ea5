/*
 * A themed grid that applies house defaults when it is built: both constructors call
 * InitializeComponent and then SetInitialProperties, so a grid made by hand and one made through a
 * designer container look the same. Unless the theme asks for system colours, the grid background
 * and the alternating-row style come from Enterprise.DataGridView. In every case, row headers are
 * hidden, users can't add or delete rows, and a click selects the whole row.
 */
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

using UI.Themes;

namespace UI.Controls
{
    public partial class DataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Style object that becomes the alternating-row style. It is filled in only when theme
        /// colours are in use, so with system colours the base grid's own alternating style stays
        /// in place.
        /// </summary>
        DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();

        public DataGridView()
            : base()
        {
            InitializeComponent();
            SetInitialProperties();
        }

        /// <summary>
        /// Adding the grid to the container first lets the container dispose it along with its
        /// other components.
        /// </summary>
        public DataGridView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            SetInitialProperties();
        }

        private void SetInitialProperties()
        {
            // With system colours on, this whole block is skipped and the grid keeps its platform
            // colours; the border, header and selection settings below still apply.
            if (!Enterprise.UseSystemColors)
            {
                this.BackColor = Enterprise.DataGridView.BackgroundColor;
                if (!Enterprise.UseSystemColors)
                {
                    dataGridViewCellStyle.BackColor = Enterprise.DataGridView.AlternatingBackColor;
                    // Alternating rows use the current culture, so they format
                    // numbers and dates the same way as rows using the default style.
                    dataGridViewCellStyle.FormatProvider = CultureInfo.CurrentCulture;
                    this.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
                }
            }
            // Only vertical lines separate the cells, so rows read as continuous bands.
            this.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.RowHeadersVisible = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      }
    }
}
