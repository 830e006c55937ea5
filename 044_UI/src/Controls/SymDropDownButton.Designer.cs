#pragma warning disable CA1416 // Validate platform compatibility
namespace UI.Controls
{
    partial class SymDropDownButton
    {
        /// <summary>
        /// Let MSFT-designed class to assign property defaults that make sense.
        /// </summary>
        internal class SymDropDownButtonDesigner : System.Windows.Forms.Design.ParentControlDesigner
        {
            /// <summary>
            /// Hides properties that should not be edited in the IDE
            /// </summary>
            /// <param name="properties"></param>
            protected override void PostFilterProperties(System.Collections.IDictionary properties)
            {
                properties.Remove("AllowDrop");
                properties.Remove("AutoEllipsis");
                properties.Remove("AutoSize");
                properties.Remove("AutoSizeMode");
                properties.Remove("BackgColor");
                properties.Remove("BackgroundImage");
                properties.Remove("BackgroundImageLayout");
                properties.Remove("CausesValidation");
                properties.Remove("Cursor");
                properties.Remove("DialogResult");
                properties.Remove("FlatAppearance");
                properties.Remove("FlatStyle");
                properties.Remove("Image");
                properties.Remove("ImageAlign");
                properties.Remove("ImageIndex");
                properties.Remove("ImageKey");
                properties.Remove("ImageList");
                properties.Remove("MaximumSize");
                properties.Remove("MinimumSize");
                properties.Remove("Modifiers");
                properties.Remove("TextImageRelation");
                properties.Remove("UseMnemonic");
                properties.Remove("UseVisualStyleBackColor");
                properties.Remove("UseWaitCursor");
                properties.Remove("Visible");
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BackColor
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			// 
			// FlatAppearance.BorderSize
			// 
			this.FlatAppearance.BorderSize = 0;
			// 
			// FlatAppearance.MouseOverBackColor
			// 
			this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
			// 
			// FlatStyle
			// 
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			// 
			// Image
			// 
			this.Image = ((System.Drawing.Image)(Properties.Resources.pelvetroDropDownArrow));
			// 
			// Size
			// 
			this.Size = new System.Drawing.Size(75, 19);
			// 
			// UseVisualStyleBackColor
			// 
			this.UseVisualStyleBackColor = false;
			this.ResumeLayout(false);

		}

        #endregion
    }
}
#pragma warning restore CA1416
