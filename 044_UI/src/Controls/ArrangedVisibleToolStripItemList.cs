/*
 * Declares generic callback shapes for item added, removed, adding and removing notifications; the
 * adding and removing forms can veto the change through a ref cancel flag.
 */
using System.Windows.Forms;

namespace UI.Controls {
    public delegate void ArrangedItemAddedHandler<T>(object sender, T item, int index);
    public delegate void ArrangedItemRemovedHandler<T>(object sender, T item, int index);
    public delegate void ArrangedItemAddingHandler<T>(
        object sender, T item, int index, ref bool cancel);
    public delegate void ArrangedItemRemovingHandler<T>(
        object sender, T item, int index, ref bool cancel);

 
}
