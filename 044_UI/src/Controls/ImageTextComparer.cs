/*
 * Orders ListView items by image index, lower first, and breaks ties by item text using the
 * number-aware case-insensitive comparer, so items sharing an icon stay grouped.
 */
namespace UI.Controls {
    using System.Collections;
    using System.Windows.Forms;
    using System;

    public class ImageTextComparer : IComparer {
        private NumberCaseInsensitiveComparer ObjectCompare;

        public ImageTextComparer() {
            ObjectCompare = new NumberCaseInsensitiveComparer();
        }
					  
        public int Compare(Object x, Object y) {
            int tx, ty;
            ListViewItem listViewX, listViewY;

            listViewX = (ListViewItem)x;
            tx = listViewX.ImageIndex;

            listViewY = (ListViewItem)y;
            ty = listViewY.ImageIndex;

            if (tx < ty) {
                return -1;
            }
            else if (tx == ty) {
                // Equal indexes fall back to text; all-digit texts such as "9" and "10" compare as
                // numbers, putting 9 first.
                return this.ObjectCompare.Compare(listViewX.Text, listViewY.Text);
            }
            else {
                return 1;
            }
        }
    }
}
