/*
 * Gives .NET lists and arrays the method surface of JavaScript arrays, so code written in
 * TypeScript style can call concat, map, reduce, splice, slice and the rest on List<T> and T[].
 * Most methods forward to List<T>, Array or LINQ calls. Overloads that take an index argument run
 * their own for loops so the callback gets the position. The mutating methods (pop, push, shift,
 * unshift, splice, reverse, sort, setLength, set) change the list they are called on, while
 * concat, slice, filter and map build new lists. The methods share no state, and no call order is
 * required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.TypeScript
{
    public static partial class ArrayExtension
    {
        /// <summary>
        /// Gives a shallow copy of the list: concatenating an empty list still goes through the
        /// copying overload, so the result is a new list and never the caller's instance.
        /// </summary>
        public static List<T> concat<T>(this List<T> list)
        {
            return concat(list, new List<T>());
        }

        public static List<T> concat<T>(this List<T> list, params T[] items)
        {
            return concat(list, items.ToList());
        }

        /// <summary>
        /// Flattens the argument lists in order into one buffer, then appends that buffer to a copy
        /// of the receiver; neither the receiver nor any argument list is modified.
        /// </summary>
        public static List<T> concat<T>(this List<T> list, params List<T>[] items)
        {
            List<T> result = new List<T>();
            foreach (var item in items)
            {
                result.AddRange(item);
            }
            return concat(list, result);
        }

        public static List<T> concat<T>(this List<T> list, List<T> items)
        {
            // The copy constructor gives the result its own storage, so adding items never changes
            // the caller's list.
            List<T> result = new List<T>(list);
            result.AddRange(items);
            return result;
        }
        
        public static bool every<T>(this List<T> list, Func<T, bool> predicate)
        {
            return list.All(predicate);
        }

        /// <summary>
        /// Reads Count once before the loop, so items appended by the predicate are not visited. On
        /// an empty list the loop never runs and the result is true, as with the LINQ All overload
        /// above.
        /// </summary>
        public static bool every<T>(this List<T> list, Func<T, int, bool> predicate)
        {
            for (int i = 0, length = list.Count; i < length; i++)
            {
                if (!predicate(list[i], i))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool every<T>(this T[] array, Func<T, bool> predicate)
        {
            foreach (var item in array)
            {
                if (!predicate(item))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool every<T>(this T[] array, Func<T, int, bool> predicate)
        {
            for (int i = 0, length = array.Length; i < length; i++)
            {
                if (!predicate(array[i], i))
                {
                    return false;
                }
            }

            return true;
        }

        public static List<T> filter<T>(this List<T> list, Func<T, bool> predicate)
        {
            return new List<T>(list.Where(predicate));
        }

        /// <summary>
        /// Relies on the LINQ Where overload whose predicate receives the zero-based position of
        /// each element.
        /// </summary>
        public static List<T> filter<T>(this List<T> list, Func<T, int, bool> predicate)
        {
            return new List<T>(list.Where(predicate));
        }

        public static List<T> filter<T>(this T[] array, Func<T, bool> predicate)
        {
            return new List<T>(array.Where(predicate));
        }

        /// <summary>
        /// Returns default(T) when nothing matches, so a miss on a list of ints returns 0 rather
        /// than a distinct undefined value.
        /// </summary>
        public static T find<T>(this List<T> list, Predicate<T> match)
        {
            return list.Find(match);
        }
        
        public static int findIndex<T>(this List<T> list, Predicate<T> match)
        {
            return list.FindIndex(match);
        }

        public static void forEach<T>(this List<T> list, Action<T> action)
        {
            list.ForEach(action);
        }

        /// <summary>
        /// Re-reads list.Count on every pass, so elements the action appends are also visited,
        /// unlike the Action&lt;T&gt; overload that goes through List.ForEach.
        /// </summary>
        public static void forEach<T>(this List<T> list, Action<T, int> action)
        {
            for (var i = 0; i < list.Count; i++)
            {
                action(list[i], i);
            }
        }

        public static bool includes<T>(this List<T> list, T item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// The search starts at index and stops at the end of the list; an index above Count makes
        /// List.IndexOf throw ArgumentOutOfRangeException rather than returning false.
        /// </summary>
        public static bool includes<T>(this List<T> list, T item, int index)
        {
            return list.IndexOf(item, index) >= 0;
        }

        public static int indexOf<T>(this List<T> list, T item)
        {
            return list.indexOf(item, 0);
        }

        public static int indexOf<T>(this List<T> list, T item, int index)
        {
            return list.IndexOf(item, index);
        }

        public static int indexOf<T>(this T[] array, T item)
        {
            return array.indexOf(item, 0);
        }

        public static int indexOf<T>(this T[] array, T item, int index)
        {
            return Array.IndexOf(array, item, index);
        }

        public static string join<T>(this List<T> list)
        {
            return list.join(",");
        }

        /// <summary>
        /// Each element is turned into text with its own ToString before joining; the separator
        /// goes only between elements, so a single-element list yields just that element's text.
        /// </summary>
        public static string join<T>(this List<T> list, string separator)
        {
            return string.Join(separator, list.map(x => x.ToString()));
        }

        /// <summary>
        /// Searches backwards from the last element, so the result is the highest index at which
        /// the item occurs.
        /// </summary>
        public static int lastIndexOf<T>(this List<T> list, T item)
        {
            return list.lastIndexOf(item, list.Count - 1);
        }

        public static int lastIndexOf<T>(this List<T> list, T item, int fromIndex)
        {
            return list.LastIndexOf(item, fromIndex);
        }

        public static List<U> map<U, T>(this List<T> list, Func<T, U> func)
        {
            List<U> result = new List<U>();
            // Enumerating with foreach means the callback must not add or remove items, or the
            // List enumerator throws InvalidOperationException.
            foreach (var item in list)
            {
                result.Add(func(item));
            }
            return result;
        }

        public static List<U> map<U, T>(this List<T> list, Func<T, int, U> func)
        {
            List<U> result = new List<U>();
            // Count is re-read on each pass, so items the callback appends are mapped too.
            for (var i = 0; i < list.Count; i++)
            {
                result.Add(func(list[i], i));
            }
            return result;
        }

        public static List<U> map<U, T>(this T[] list, Func<T, U> func)
        {
            List<U> result = new List<U>();
            foreach (var item in list)
            {
                result.Add(func(item));
            }
            return result;
        }

        public static List<U> map<U, T>(this T[] list, Func<T, int, U> func)
        {
            List<U> result = new List<U>();
            for (var i = 0; i < list.Length; i++)
            {
                result.Add(func(list[i], i));
            }
            return result;
        }
        
        /// <summary>
        /// Removes and returns the last element; an empty list is left as it is and default(T)
        /// comes back instead of an exception.
        /// </summary>
        public static T pop<T>(this List<T> list)
        {
            var lastIndex = list.Count - 1;
            if (lastIndex < 0)
            {
                return default(T);
            }
            var result = list[lastIndex];
            list.RemoveAt(lastIndex);
            return result;
        }

        public static int push<T>(this List<T> list, params T[] items)
        {
            // A null params array (calling push(null) on a reference-typed list) appends a single
            // default(T) entry rather than nothing.
            if (items == null)
            {
                list.Add(default(T));
            }
            else
            {
                list.AddRange(items);
            }

            // Returns the new Count, matching the JavaScript push return value.
            return list.Count;
        }

        public static T reduce<T>(this List<T> list, Func<T, T, T> func, T initialValue = default(T))
        {
            return list.reduceInternal<T, T>(func, initialValue);
        }

        public static T1 reduce<T1, T>(this List<T> list, Func<T1, T, T1> func, T1 initialValue = default(T1))
        {
            return list.reduceInternal<T1, T>(func, initialValue);
        }
        
        private static TInit reduceInternal<TInit,T>(this List<T> arrayList, Func<TInit, T, TInit> func, TInit initialValue = default(TInit))
        {
            // The seed counts as missing only when it is null. For a non-nullable value type such
            // as int, default(T) is 0, which is never null, so the 0 is treated as a supplied seed
            // and every element is folded.
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (arrayList.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }

            var startIndex = 0;
            if ((!hasInitialValue) && arrayList.Count > 0)
            {
                // With no seed, the first element becomes the accumulator and folding starts at
                // index 1. It is cast directly when its runtime type fits TInit; otherwise
                // Convert.ChangeType converts it, which throws when no such conversion exists.
                if (typeof(TInit).IsAssignableFrom(arrayList[0].GetType()))
                {
                    initialValue = (TInit)(object)arrayList[0];
                }
                else
                {
                    initialValue = (TInit)Convert.ChangeType(arrayList[0], typeof(TInit));
                }
                startIndex++;
            }
            var ret = initialValue;
            for (int i = startIndex; i < arrayList.Count; i++)
            { ret = func(ret, arrayList[i]); }
            return ret;
        }

        /// <summary>
        /// Same seeding rule as reduceInternal, except the first element is used as the seed
        /// without any conversion and the callback also receives each element's index.
        /// </summary>
        public static T reduce<T>(this List<T> list, Func<T, T, int, T> func, T initialValue = default(T))
        {
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (list.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }

            var startIndex = 0;
            if ((!hasInitialValue) && list.Count > 0)
            {
                initialValue = list[0];
                startIndex++;
            }
            var ret = initialValue;
            for (int i = startIndex; i < list.Count; i++)
            { ret = func(ret, list[i], i); }
            return ret;
        }

        /// <summary>
        /// Unlike the other reduce overloads, this one never takes the first element as the seed.
        /// Even with a null seed on a non-empty list, the loop starts at index 0 and the first
        /// callback gets the null accumulator.
        /// </summary>
        public static U reduce<U, T>(this List<T> list, Func<U, T, int, U> func, U initialValue = default(U))
        {
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (list.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }
            var ret = initialValue;
            for (int i = 0; i < list.Count; i++)
            {
                ret = func(ret, list[i], i);
            }
            return ret;
        }

        /// <summary>
        /// Folds from the last element to the first. Example: [1, 2, 3] of int with (a, b) =&gt; a
        /// - b and no seed uses the seed 0 because 0 is not null, giving 0 - 3 - 2 - 1 = -6.
        /// </summary>
        public static T reduceRight<T>(this List<T> list, Func<T, T, T> func, T initialValue = default(T))
        {
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (list.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }

            // With no seed, the last element becomes the accumulator and folding starts one
            // position to its left; a one-element list then skips the loop and returns that
            // element.
            var startIndex = list.Count - 1;
            if ((!hasInitialValue) && list.Count > 0)
            {
                initialValue = list[list.Count - 1];
                startIndex--;
            }
            var ret = initialValue;
            for (int i = startIndex; i >= 0; i--)
            { ret = func(ret, list[i]); }
            return ret;
        }

        public static T reduceRight<T>(this List<T> list, Func<T, T, int, T> func, T initialValue = default(T))
        {
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (list.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }

            var startIndex = list.Count - 1;
            if ((!hasInitialValue) && list.Count > 0)
            {
                initialValue = list[list.Count - 1];
                startIndex--;
            }
            var ret = initialValue;
            for (var i = startIndex; i >= 0; i--)
            {
                ret = func(ret, list[i], i);
            }
            return ret;
        }

        /// <summary>
        /// Like the forward overload that returns U, this one always folds every element starting
        /// at Count - 1, and a null seed is passed to the first callback.
        /// </summary>
        public static U reduceRight<U, T>(this List<T> list, Func<U, T, int, U> func, U initialValue = default(U))
        {
            var hasInitialValue = initialValue != null;

            if (!hasInitialValue)
            {
                if (list.Count == 0)
                {
                    throw new InvalidOperationException("Reduce of empty array with no initial value");
                }
            }

            var ret = initialValue;
            for (var i = list.Count - 1; i >= 0; i--)
            {
                ret = func(ret, list[i], i);
            }
            return ret;
        }

        public static List<T> reverse<T>(this List<T> list)
        {
            // Reverses in place and returns the same instance, so the caller's list is changed, as
            // with the JavaScript reverse.
            list.Reverse();
            return list;
        }

        /// <summary>
        /// Removes and returns the first element; List.RemoveAt(0) moves every remaining item down
        /// one slot. An empty list yields default(T).
        /// </summary>
        public static T shift<T>(this List<T> list)
        {
            if (list.Count == 0)
            {
                return default(T);
            }
            var result = list[0];
            list.RemoveAt(0);
            return result;
        }

        public static List<T> slice<T>(this List<T> list)
        {
            return list.slice(0, list.Count);
        }

        public static List<T> slice<T>(this List<T> list, int start)
        {
            return list.slice(start, list.Count);
        }

        /// <summary>
        /// Negative bounds count back from the end, and both bounds are clamped to [0, Count].
        /// Example: on 5 items, slice(-2) gives begin 3 and end 5, so the last two items. slice(3,
        /// 1) gives length Math.Max(0, -2) = 0, so an empty list.
        /// </summary>
        public static List<T> slice<T>(this List<T> list, int begin, int end)
        {
            if (begin < 0)
            {
                begin = Math.Max(0, list.Count + begin);
            }
            begin = Math.Min(begin, list.Count);
            if (end < 0)
            {
                end = Math.Max(0, list.Count + end);
            }
            end = Math.Min(end, list.Count);
            return list.GetRange(begin, Math.Max(0, end - begin));
        }

        public static List<T> slice<T>(this T[] items)
        {
            return items.slice(0, items.Length);
        }

        public static List<T> slice<T>(this T[] items, int start)
        {
            return items.slice(start, items.Length);
        }

        public static List<T> slice<T>(this T[] items, int begin, int end)
        {
            // Copies the array into a list first, so the result never shares storage with the
            // array.
            return items.ToList().slice(begin, end);
        }

        public static bool some<T>(this List<T> list, Func<T, bool> predicate)
        {
            return list.Any(predicate);
        }

        /// <summary>
        /// Stops at the first index whose callback returns true; an empty list returns false.
        /// </summary>
        public static bool some<T>(this List<T> list, Func<T, int, bool> func)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (func(list[i], i))
                {
                    return true;
                }
            }

            return false;
        }

        public static List<T> sort<T>(this List<T> list, IComparer<T> comparer)
        {
            // The null check runs before any sorting, so a null comparer leaves the list
            // untouched.
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            // Sorting is handed to SortIComparer, and the same list instance is returned after it
            // has been sorted.
            var sortIComparer = new SortIComparer<T>(comparer);
            sortIComparer.Sort(list);
            return list;
        }

        /// <summary>
        /// The double-returning comparison is wrapped in SortFuncComparer so it can go through the
        /// IComparer overload.
        /// </summary>
        public static List<T> sort<T>(this List<T> list, Func<T, T, double> fn)
        {
            var comparer = new SortFuncComparer<T>(fn);
            return list.sort(comparer);
        }

        public static List<T> sort<T>(this List<T> list, Comparison<T> comparison)
        {
            var comparer = new SortFuncComparer<T>(comparison);
            return list.sort(comparer);
        }

        public static List<T> splice<T>(this List<T> list, int? start, int? deleteCount = null, params T[] addItems)
        {
            // A null start means Count, so nothing is removed and addItems are appended. A
            // negative start counts back from the end and is clamped at 0, so the loop body runs
            // at most once.
            var startIndex = start ?? list.Count;
            do
            {
                if (startIndex >= 0)
                {
                    break;
                }
                startIndex = Math.Max(0, list.Count + startIndex);
            }
            while (startIndex < 0);
            startIndex = Math.Min(startIndex, list.Count);
            int deleteArrayCount;
            // A null deleteCount deletes everything from startIndex to the end, because the clamp
            // below caps it at Count - startIndex.
            if (deleteCount == null)
            {
                deleteArrayCount = list.Count;
            }
            else
            {
                deleteArrayCount = deleteCount.Value;
            }
            deleteArrayCount = Math.Max(0, deleteArrayCount);
            deleteArrayCount = Math.Min(deleteArrayCount, list.Count - startIndex);
            // Example: on [a, b, c, d, e], splice(1, 2, x) returns [b, c] and leaves [a, x, d, e].
            // The removed range is copied out before RemoveRange and InsertRange change the list.
            List<T> result = list.GetRange(startIndex, deleteArrayCount);
            list.RemoveRange(startIndex, deleteArrayCount);
            list.InsertRange(startIndex, addItems);
            return result;
        }

        /// <summary>
        /// Inserts the items at the front in their given order and returns the new Count.
        /// </summary>
        public static int unshift<T>(this List<T> list, params T[] items)
        {
            list.InsertRange(0, items);
            return list.Count;
        }

        /// <summary>
        /// Returns the receiver itself, not a copy.
        /// </summary>
        public static List<T> valueOf<T>(this List<T> list)
        {
            return list;
        }

        public static string toString<T>(this List<T> list)
        {
            return String.Join(",", list.map(x => x.ToString()));
        }
        
        public static List<U> asArray<U>(this IList list)
        {
            // A list that already is a List<U> is returned as the same instance, so changes
            // through the result reach the source. Any other IList is copied element by element,
            // and Cast throws InvalidCastException on an element that is not a U.
            if (list is List<U> arrayList)
            {
                return arrayList;
            }
            if (list.Count == 0)
            {
                return new List<U>();
            }
            return new List<U>(list.Cast<U>());
        }

        public static T[] toArray<T>(this List<T> list)
        {
            return list.ToArray();
        }

        public static U[] toArray<U, T>(this T[] array)
        {
            var length = array.Length;
            Type targetTypeInfo = typeof(U);
            if (length == 0)
            {
                return new U[0];
            }
            // When T is assignable to U, the input array is returned through an as cast rather
            // than copied. Otherwise each element is cast into a new U[].
            if (targetTypeInfo.IsAssignableFrom(typeof(T)))
            {
                return array as U[];
            }

            return array.Cast<U>().ToArray();
        }

        /// <summary>
        /// The fractional part is dropped when shrinking but rounds the target up when growing.
        /// Example: with 5 items, setLength(2.5) removes from index 2 and leaves 2 items. With 1
        /// item, the loop runs for i = 1 and 2 and leaves 3 items. NaN fails every comparison, so
        /// the list is left unchanged.
        /// </summary>
        public static void setLength<T>(this List<T> list, double length)
        {
            if (length < 0)
            {
                throw new ArgumentException("length");
            }

            var count = list.Count;

            if (length < count)
            {
                list.RemoveRange((int)length, count - (int)length);
            }
            else if (length > count)
            {
                // New slots are filled with default(T), such as null for reference types or 0 for
                // numbers.
                for (int i = count; i < length; i++)
                {
                    list.Add(default(T));
                }
            }
        }

        /// <summary>
        /// Resizes the list with setLength and returns the same instance, so a new list can be
        /// sized and assigned in one expression.
        /// </summary>
        public static List<T> initialize<T>(this List<T> list, double count)
        {
            list.setLength(count);
            return list;
        }

        public static T get<T>(this List<T> list, int index)
        {
            return list[index];
        }

        /// <summary>
        /// The cast truncates toward zero, so 2.9 reads index 2 and -0.5 reads index 0.
        /// Out-of-range results throw ArgumentOutOfRangeException from the List indexer.
        /// </summary>
        public static T get<T>(this List<T> list, double index)
        {
            return list[(int)index];
        }

        /// <summary>
        /// A null index throws ArgumentException instead of returning a default value.
        /// </summary>
        public static T get<T>(this List<T> list, double? index)
        {
            if (index == null)
            {
                throw new ArgumentException();
            }

            return list.get(index.Value);
        }

        public static T get<T>(this T[] array, int index)
        {
            return array[index];
        }

        public static T get<T>(this T[] array, double index)
        {
            return array[(int)index];
        }


        /// <summary>
        /// The index is truncated the same way as in get(double), and the List indexer cannot grow
        /// the list; write past the end only after setLength.
        /// </summary>
        public static void set<T>(this List<T> list, double index, T value)
        {
            list[(int)index] = value;
        }

        public static void set<T>(this List<T> list, int index, T value)
        {
            list[index] = value;
        }
    }
}
