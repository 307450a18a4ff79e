// Stand-in for the DHI.Mike1D.Generic part of MIKE 1D's cross-section library, which no package
// registry here serves: only the members that GandalfXSec calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DHI.Mike1D.Generic
{
    public class Mike1DException : Exception
    {
        public Mike1DException(string message) : base(message)
        {
        }
    }

    public static class ListExtensions
    {
        /// <summary>
        /// Sorts the list in place; items that compare equal keep their order.
        /// </summary>
        public static void SortStable<T>(this List<T> list, Comparison<T> comparison)
        {
            List<T> sorted = list.OrderBy(item => item, Comparer<T>.Create(comparison)).ToList();
            list.Clear();
            list.AddRange(sorted);
        }
    }
}
