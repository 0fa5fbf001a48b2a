/*
 * Helpers that change an ObservableCollection in place one item at a time, so each add, remove or
 * replace raises its own change notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace POSCrossApp.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void RemoveAll<T>(this ObservableCollection<T> collection, Func<T, bool> match)
        {
            // ToList copies the matches first, because removing items while Where is still
            // enumerating the collection would throw.
            foreach (var item in collection.Where(match).ToList())
                collection.Remove(item);
        }

        /// <summary>
        /// Puts newItem in the place of the first item that matches; nothing changes when none does.
        /// </summary>
        public static void ReplaceItem<T>(this ObservableCollection<T> collection, Func<T, bool> match, T newItem)
        {
            // FirstOrDefault stops at the first match, so any later matches stay as they are.
            var oldItem = collection.FirstOrDefault(match);
            if (oldItem != null)
                collection[collection.IndexOf(oldItem)] = newItem;
        }

        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        /// <summary>
        /// Replaces the item at index; an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void SwitchItem<T>(this ObservableCollection<T> collection, int index, T item) => collection[index] = item;
    }
}
