using System;
using System.Collections.Generic;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Created to filter the FileEntry lists
    /// </summary>
    public sealed class FilterEngine
    {
        /// <summary>
        /// Gets the list of filters currently used
        /// </summary>
        public List<Filter> FilterList
        {
            get { return filterList; }
        }

        /// <summary>
        /// Gets the list of version files used
        /// </summary>
        public Dictionary<string, FileEntry> VersionList
        {
            get { return versionList; }
        }

        #region Private Members
        /// <summary>
        /// Maintains a list of file versions
        /// </summary>
        private Dictionary<string, FileEntry> versionList = new Dictionary<string, FileEntry>();

        /// <summary>
        /// Maintains a list of filters
        /// </summary>
        private List<Filter> filterList = new List<Filter>();
        #endregion


        private bool RemoveFilter(string path)
        {
            bool flag = false;
            // Breaking right after Remove is required, because continuing the foreach over a
            // changed list would throw InvalidOperationException. Only the first exact match is
            // removed.
            foreach (Filter f in filterList)
            {
                if (f.Path.Equals(path))
                {
                    filterList.Remove(f);
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        public TreeNodeCheckState GetItemState(string path)
        {
            // With no matching filter the item is Unchecked. Filters are visited shortest path
            // first, and each later match overwrites the result, so the most specific filter wins.
            // A filter on the item or an ancestor, split at a backslash, gives Checked or
            // Excluded, while one below the item gives PartialCheck. Matching is case-sensitive.
            // Example: include "S\C:" plus exclude "S\C:\Tmp" gives Excluded for "S\C:\Tmp\a",
            // PartialCheck for "S\C:" and Checked for "S\C:\Docs".
            TreeNodeCheckState treeState = TreeNodeCheckState.Unchecked;

            foreach (Filter f in filterList)
            {
                if (f.Path.Length <= path.Length)
                {
                    if (IsSameOrBelow(path, f.Path))
                        treeState = f.IsInclude ? 
                            TreeNodeCheckState.Checked : TreeNodeCheckState.Excluded;
                }
                else
                {
                    if (f.Path.StartsWith(path) && f.Path[path.Length] == '\\')
                        treeState = TreeNodeCheckState.PartialCheck;
                }
            }

            return treeState;
        }

        // True when child is parent itself or lies below it, split at a backslash.
        private static bool IsSameOrBelow(string child, string parent)
        {
            return child.StartsWith(parent)
                && (child.Length == parent.Length || child[parent.Length] == '\\');
        }

        /// <summary>
        /// To Create and Maintain Filter list
        /// </summary>
        /// <param name="currentState">Current Item State</param>
        /// <param name="path">Full name of the item</param>
        public void ApplyFilterForCurrentState(TreeNodeCheckState currentState, string path)
        {
            // currentState is the item's state before the change. Checked drops the item's own
            // filter or else adds an exclude. Unchecked adds an include unless the item already
            // has a filter. Excluded drops its filter or else adds an include.
            switch (currentState)
            {
                case TreeNodeCheckState.Checked:
                    if (!RemoveFilter(path))
                    {
                        filterList.Add(new Filter(false, path));
                    }
                    break;

                case TreeNodeCheckState.Unchecked:
                    {
                        for (int i = 0; i < filterList.Count; i++)
                        {
                            if (filterList[i].Path == path)
                            {
                                return;
                            }
                        }
                        filterList.Add(new Filter(true, path));
                        break;
                    }

                case TreeNodeCheckState.Excluded:
                    if (!RemoveFilter(path))
                    {
                        filterList.Add(new Filter(true, path));
                    }
                    break;

                case TreeNodeCheckState.PartialCheck:
                    {
                        // Indices are pushed in ascending order and popped in descending order, so
                        // each RemoveAt leaves the remaining stored indices valid. Every filter
                        // on this path or below it, split at a backslash, is removed.
                        // The item then takes the state inherited from the remaining filters,
                        // which can no longer be PartialCheck, so the recursion runs only one
                        // level.
                        Stack<int> indicesToRemove = new Stack<int>();
                        for (int i = 0; i < filterList.Count; i++)
                        {
                            if (IsSameOrBelow(filterList[i].Path, path))
                            {
                                indicesToRemove.Push(i);
                            }
                        }
                        while (indicesToRemove.Count > 0)
                        {
                            int idx = indicesToRemove.Pop();
                            filterList.RemoveAt(idx);
                        }
                        ApplyFilterForCurrentState(GetItemState(path), path);
                        break;
                    }
            }
            // GetItemState depends on this shortest-first order.
            filterList.Sort(new SortShortToLong());
        }
    }

    /// <summary>
    /// Used for sorting Filter by length of path. ie. shorter to longer path
    /// </summary>
    public sealed class SortShortToLong : IComparer<Filter>
    {
        /// <summary>
        /// This compares by length only, so equal-length paths compare as equal.
        /// </summary>
        public int Compare(Filter x, Filter y)
        {
            if (x.Path.Length > y.Path.Length) return +1;
            if (y.Path.Length > x.Path.Length) return -1;
            return 0;
        }
    }

    
    /// <summary>
    /// Holds Filter object definition
    /// </summary>
    public sealed class Filter
    {
        #region Private Fields
        private bool isInclude;
        private string path = string.Empty;
        #endregion

        public Filter(bool isInclude, string path)
        {
            this.isInclude = isInclude;
            this.path = path;
        }

        /// <summary>
        /// Gets the Include state
        /// </summary>
        public bool IsInclude
        {
            get { return isInclude; }
        }

        /// <summary>
        /// Gets the Path
        /// </summary>
        public string Path
        {
            get { return path; }
        }
    }
}
