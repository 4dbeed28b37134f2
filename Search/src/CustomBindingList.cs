/*
 * Gives BindingList in-place sorting: ApplySortCore reorders the wrapped List<T>, records property
 * and direction for the Core getters that bound controls query, then raises a Reset so they
 * redraw.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Search.Entities
{
    /// <summary>
    /// Список для DataGridView с сортировкой по щелчку на заголовке колонки
    /// </summary>
    public class CustomBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _direction;
        private PropertyDescriptor _property;

        /// <summary>
        /// BindingList wraps the given list rather than copying it, so Items is that same
        /// List&lt;T&gt; and sorting reorders the caller's list too.
        /// </summary>
        public CustomBindingList(List<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _direction; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _property; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            ((List<T>)Items).Sort(delegate(T a, T b)
            {
                // Comparer.Default needs IComparable values and puts null first; for a descending
                // sort the sign flips, so comparing 3 with 5 gives -1 ascending and 1 descending.
                int result = Comparer.Default.Compare(prop.GetValue(a), prop.GetValue(b));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            _isSorted = true;
            _property = prop;
            _direction = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
