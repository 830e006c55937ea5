/*
 * A context menu strip whose Font getter always returns a magnified regular font, built from
 * Enterprise settings when the strip is constructed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using UI.Themes;
using UI.Controls;

namespace UI.Controls {
    public class PelvetroContextMenuStrip : System.Windows.Forms.ContextMenuStrip {
        #region Fields

        /// <summary>
        /// Built once per instance by either constructor and returned by the Font getter; assigning
        /// Font does not replace it.
        /// </summary>
        private System.Drawing.Font enterpriseFont = null;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors

        public PelvetroContextMenuStrip()
            :base() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Assigned after InitializeComponent, so from this point the Font getter returns this
            // magnified font.
            this.enterpriseFont = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
        }
        //---------------------------------------------------------------------
        public PelvetroContextMenuStrip(System.ComponentModel.IContainer container)
            : base(container) {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.enterpriseFont = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
        }

        #endregion
        #region Properties
        /// <summary>
        /// Hidden from the property grid. The setter passes the value to the base strip, but the
        /// getter still returns enterpriseFont, so reading Font never returns an assigned font.
        /// </summary>
        [Browsable(false)]
        public override Font Font {
            get {
                return this.enterpriseFont;
            }
            set {
                base.Font = value;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the container created in InitializeComponent only on explicit disposal, then
        /// defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
