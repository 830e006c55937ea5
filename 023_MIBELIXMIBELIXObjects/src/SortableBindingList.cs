using System.Collections.Generic;
using System.ComponentModel;

namespace MIBELIX.MIBELIXObjects
{
	/// <summary>
	/// A binding list that a grid can sort by a column's property.
	/// </summary>
	public class SortableBindingList<T> : BindingList<T>
	{
		private bool isSorted;
		private PropertyDescriptor sortProperty;
		private ListSortDirection sortDirection;

		protected override bool SupportsSortingCore => true;
		protected override bool IsSortedCore => isSorted;
		protected override PropertyDescriptor SortPropertyCore => sortProperty;
		protected override ListSortDirection SortDirectionCore => sortDirection;

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			// The cast holds because only the parameterless constructor exists, and it backs the
			// list with a List<T>.
			List<T> items = (List<T>)Items;
			int sign = direction == ListSortDirection.Ascending ? 1 : -1;
			// Values must be IComparable or null, and nulls sort first when ascending. sign
			// reverses the order for descending. List.Sort is not stable, so rows with equal keys
			// may swap.
			items.Sort((a, b) => sign * Comparer<object>.Default.Compare(prop.GetValue(a), prop.GetValue(b)));
			sortProperty = prop;
			sortDirection = direction;
			isSorted = true;
			// A Reset with index -1 makes a bound grid re-read every row.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			// The items keep their sorted order; only the reported sort state is cleared.
			isSorted = false;
			sortProperty = null;
		}
	}
}
