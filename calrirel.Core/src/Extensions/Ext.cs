/*
 * Small LINQ-based helpers: a membership test for value types and a wrapper that copies a sequence
 * into an observable collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace calrirel.Core.Extensions
{
    public static class Ext
    {
        /// <summary>
        /// Uses default equality. For example, 3.IsIn(1, 2, 3) is true, and with no values the
        /// result is false.
        /// </summary>
        public static bool IsIn<T>(this T val, params T[] values) where T : struct
        {
            return values.Contains(val);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
