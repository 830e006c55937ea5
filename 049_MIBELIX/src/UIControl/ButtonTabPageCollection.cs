/*
 * Holds a ButtonTab's pages in order and pushes selection changes back to the owning tab after
 * each insert or removal.
 */
using System;
using System.Collections;

namespace MIBELIX.UIControl {
    public class ButtonTabPageCollection : CollectionBase {
        private ButtonTab owner;

        internal ButtonTabPageCollection(ButtonTab owner) {
            this.owner = owner;
        }

        public ButtonTabPage this[int index] {
            get { return (ButtonTabPage)List[index]; }
            // Replacing an item through the indexer raises no insert or remove callback, so the
            // selection does not move.
            set { List[index] = value; }
        }

        public int Add(ButtonTabPage value) {
            return List.Add(value);
        }

        /// <summary>
        /// Each Add fires the insert callback, so after AddRange the last page in the array is the
        /// selected one.
        /// </summary>
        public void AddRange(ButtonTabPage[] pages) {
            foreach (ButtonTabPage item in pages)
                Add(item);
        }

        public int IndexOf(ButtonTabPage value) {
            return List.IndexOf(value);
        }

        public void Insert(int index, ButtonTabPage value) {
            List.Insert(index, value);
        }

        public void Remove(ButtonTabPage value) {
            List.Remove(value);
        }

        public bool Contains(ButtonTabPage value) {
            return List.Contains(value);
        }

        protected override void OnInsertComplete(int index, object value) {
            base.OnInsertComplete(index, value);
            owner.SelectedIndex = index;
        }

        /// <summary>
        /// SelectedIndex is read after the page has left the list. For example, with pages A, B, C
        /// and C selected, removing B makes it 1, so C is activated again.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value) {
            base.OnRemoveComplete(index, value);
            if (owner.SelectedIndex == index) {
                if (index < InnerList.Count) {
                    owner.SelectedIndex = index;
                } else
                    owner.SelectedIndex = InnerList.Count - 1;
            }
        }
    }
}
