/*
 * Holds items under a Key; the constructor adds them through Items, so filling it raises no
 * CollectionChanged events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ExpandableListViewDemo.Infrastructure
{
    public class Grouping<TK, T> : ObservableCollection<T>
    {
        public TK Key { get; private set; }

        public Grouping(TK key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
