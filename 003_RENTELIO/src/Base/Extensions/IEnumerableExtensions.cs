/*
 * List helpers that find the one number missing from a run, take a value from a single-element
 * sequence, and flatten trees depth first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Base.Extensions
{
    public static class IEnumerableExtensions
    {
        public static int GetSmallestMissingNumber(this List<int> nums)
        {
            int i, total;
            var n = nums.Count();
            // Computes the sum of 1..n+1 minus the list's sum. This is right only when the list
            // holds distinct values from 1 to n+1 with one missing: [1, 2, 4] gives 10 - 7 = 3,
            // and an empty list gives 1.
            total = ((n + 1) * (n + 2)) / 2;
            for (i = 0; i < n; i++)
            {
                total -= nums[i];
            }

            return total;
        }

        public static T? GetValueIfLengthIsOne<T, O>(this IEnumerable<O> list, Func<O, T> fTranslate) where T : struct
        {
            // Count enumerates the whole sequence, and First then reads it again.
            if (list.Count() != 1)
            {
                return null;
            }

            return fTranslate.Invoke(list.First());
        }

        public static List<R> Flatten<T, R>(this List<T> objs, Func<T, List<T>> childsProvider, Func<T, R> prop)
        {
            var l = new List<R>();
            foreach(var item in objs)
            {
                l.AddRange(Flatten(item, childsProvider).Select(o => prop(o)));
            }

            return l;
        }

        public static List<T> Flatten<T>(this List<T> objs, Func<T, List<T>> childsProvider)
        {
            var l = new List<T>();
            foreach(var o in objs)
            {
                l.AddRange(Flatten(o, childsProvider));
            }

            return l;
        }

        public static List<T> Flatten<T>(this T obj, Func<T, List<T>> childsProvider)
        {
            var childrens = childsProvider.Invoke(obj);
            if (!childrens.Any())
            {
                return new List<T> { obj };
            }
            else
            {
                // Yields the node, then each child's subtree in order. Union drops repeats within
                // one root's tree, while the list overloads keep repeats across roots. The child
                // links must not form a cycle.
                return new List<T> { obj }.Union(childrens.SelectMany(c => c.Flatten(childsProvider))).ToList();
            }
        }
    }
}
