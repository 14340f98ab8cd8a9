// Stand-in for the ComLib collection extension that src/ImportCommand.cs calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComLib
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Joins the converted items with the delimiter.
        /// </summary>
        public static string JoinDelimited<T>(this IEnumerable<T> items, string delimiter, Func<T, string> converter)
        {
            return string.Join(delimiter, items.Select(converter));
        }
    }
}
