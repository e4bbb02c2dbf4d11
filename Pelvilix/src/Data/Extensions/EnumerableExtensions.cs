/*
 * Small LINQ helpers over any sequence. Each one enumerates the source, so a lazy or one-pass
 * sequence is used up by the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelvilix.Data.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static bool NotAny<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>
        /// True when the sequence holds exactly one item.
        /// </summary>
        public static bool IsSingle<T>(this IEnumerable<T> source)
        {
            // Take(2) stops at the second item, so a long sequence is never read through; three
            // items count as 2 and give false.
            return source.Take(2).Count() == 1;
        }
    }
}
