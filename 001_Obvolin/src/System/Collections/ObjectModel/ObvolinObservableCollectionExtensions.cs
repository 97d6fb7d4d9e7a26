using System.Collections.Generic;
namespace System.Collections.ObjectModel
{
    public static class ObvolinObservableCollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one, so every item raises its own change notification.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> source, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                source.Add(item);
            }
        }
    }
}
