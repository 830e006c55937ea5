/*
 * Abstract painting strategy for SymButton: subclasses paint the button and create and dispose its
 * pens and brushes.
 */
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace UI.Controls {
	public abstract class ButtonTheme {
		public abstract void DoPaint ( SymButton button, PaintEventArgs e );

		public abstract void CreatePensBrushes ( SymButton button );
		public abstract void DisposePensBrushes ( SymButton button );
	}
}
