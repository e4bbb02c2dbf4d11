/*
 * Wraps a collection in an observable list that also carries a header string, exposed read-only as
 * LongName, for grouped display.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pelvilix.MVVM.ViewModels
{
    public class BaseGroupedItemViewModel<T> : ObservableCollection<T> where T : class
    {
        public string LongName { get; private set; }

        public BaseGroupedItemViewModel(string header, IEnumerable<T> collection)
            : base(collection)
        {
            LongName = header;
        }
    }
}
