/*
 * Extension methods that give List<T>, arrays and IReadOnlyList<T> the method set of a JavaScript
 * Array, such as concat, every, filter, map, reduce, slice, splice and sort. Some return a new
 * list and leave the receiver alone: concat, filter, map, slice and the copying asArray overloads.
 * Others change the receiver in place and return it or its new length: push, pop, shift, unshift,
 * splice, reverse, sort and setLength. In slice and splice, negative positions count back from the
 * end, and the reduce family reads a null initial value as "no seed given". Index accessors that
 * take a double truncate it to an int before indexing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace GrapeCity.DataVisualization.TypeScript
{
    public static partial class ArrayExtension
    {
        /// <summary>
        /// With no items it returns a shallow copy of the list, so the caller can change the result
        /// without touching the source.
        /// </summary>
        public static List<T> concat<T>(this List<T> list)
        {
            return concat(list, new List<T>());
        }

        /// <summary>
        /// The params items go after the list's own elements, so [1,2].concat(3,4) gives [1,2,3,4].
        /// </summary>
        public static List<T> concat<T>(this List<T> list, params T[] items)
        {
            return concat(list, items.ToList());
        }

        /// <summary>
        /// Each argument list is flattened one level, in argument order, into a temporary list
        /// before the copy, so [0].concat([1],[2,3]) gives [0,1,2,3].
        /// </summary>
        public static List<T> concat<T>(this List<T> list, params List<T>[] items)
        {
            var result = new List<T>();

            foreach (var item in items)
            {
                result.AddRange(item);
            }

            return concat(list, result);
        }

        /// <summary>
        /// Every concat overload for List&lt;T&gt; ends here: it copies the receiver and then
        /// appends, so the receiver is never changed.
        /// </summary>
        public static List<T> concat<T>(this List<T> list, List<T> items)
        {
            var result = new List<T>(list);
            result.AddRange(items);
            return result;
        }

        /// <summary>
        /// Same copy-then-append as the List&lt;T&gt; version, but arrays and other read-only views
        /// can be used on either side.
        /// </summary>
        public static List<T> concat<T>(this IReadOnlyList<T> list, IReadOnlyList<T> items)
        {
            var result = new List<T>(list);
            result.AddRange(items);
            return result;
        }

        /// <summary>
        /// Stops at the first false, and an empty list gives true.
        /// </summary>
        public static bool every<T>(this List<T> list, Func<T, bool> predicate)
        {
            return list.All(predicate);
        }

        /// <summary>
        /// Count is read once before the loop, so elements the predicate appends are not visited;
        /// the int argument is the element's position.
        /// </summary>
        public static bool every<T>(this List<T> list, Func<T, int, bool> predicate)
        {
            var length = list.Count;
            for (var i = 0; i < length; i++)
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
            var length = array.Length;
            for (var i = 0; i < length; i++)
            {
                if (!predicate(array[i], i))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool every<T>(this IReadOnlyList<T> array, Func<T, bool> predicate)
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

        public static bool every<T>(this IReadOnlyList<T> array, Func<T, int, bool> predicate)
        {
            var length = array.Count;
            for (var i = 0; i < length; i++)
            {
                if (!predicate(array[i], i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new list that keeps the source order; the receiver is not changed.
        /// </summary>
        public static List<T> filter<T>(this List<T> list, Func<T, bool> predicate)
        {
            return new List<T>(list.Where(predicate));
        }

        /// <summary>
        /// This LINQ Where overload passes each element's position in the source as the int
        /// argument.
        /// </summary>
        public static List<T> filter<T>(this List<T> list, Func<T, int, bool> predicate)
        {
            return new List<T>(list.Where(predicate));
        }

        public static List<T> filter<T>(this T[] array, Func<T, bool> predicate)
        {
            return new List<T>(array.Where(predicate));
        }

        public static List<T> filter<T>(this IReadOnlyList<T> array, Func<T, bool> predicate)
        {
            return new List<T>(array.Where(predicate));
        }

        /// <summary>
        /// With no match it returns default(T), so for value types a miss looks the same as a match
        /// on the default value, such as 0.
        /// </summary>
        public static T find<T>(this List<T> list, Predicate<T> match)
        {
            return list.Find(match);
        }

        /// <summary>
        /// Returns -1 when nothing matches.
        /// </summary>
        public static int findIndex<T>(this List<T> list, Predicate<T> match)
        {
            return list.FindIndex(match);
        }

        /// <summary>
        /// List&lt;T&gt;.ForEach throws InvalidOperationException if the action changes the list
        /// during the walk.
        /// </summary>
        public static void forEach<T>(this List<T> list, Action<T> action)
        {
            list.ForEach(action);
        }

        /// <summary>
        /// Count is read again on each pass, so elements the action appends are visited too.
        /// </summary>
        public static void forEach<T>(this List<T> list, Action<T, int> action)
        {
            for (var i = 0; i < list.Count; ++i)
            {
                action(list[i], i);
            }
        }

        public static void forEach<T>(this IReadOnlyList<T> list, Action<T> action)
        {
            foreach (var item in list)
            {
                action(item);
            }
        }

        public static void forEach<T>(this IReadOnlyList<T> list, Action<T, int> action)
        {
            for (var i = 0; i < list.Count; ++i)
            {
                action(list[i], i);
            }
        }

        public static bool includes<T>(this List<T> list, T item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// The search starts at index; a negative index or one past Count makes
        /// List&lt;T&gt;.IndexOf throw ArgumentOutOfRangeException.
        /// </summary>
        public static bool includes<T>(this List<T> list, T item, int index)
        {
            return list.IndexOf(item, index) >= 0;
        }

        public static int indexOf<T>(this List<T> list, T item)
        {
             return indexOf(list, item, 0);
        }

        /// <summary>
        /// A negative index is not counted from the end here; List&lt;T&gt;.IndexOf rejects it.
        /// </summary>
        public static int indexOf<T>(this List<T> list, T item, int index)
        {
            return list.IndexOf(item, index);
        }

        public static int indexOf<T>(this T[] array, T item)
        {
            return indexOf(array, item, 0);
        }

        public static int indexOf<T>(this T[] array, T item, int index)
        {
            // Array.IndexOf has the same range rules as the List<T> overload.
            return System.Array.IndexOf(array, item, index);
        }

        public static int indexOf<T>(this IReadOnlyList<T> array, T item)
        {
            return indexOf(array, item, 0);
        }

        /// <summary>
        /// Compares with EqualityComparer&lt;T&gt;.Default, which uses IEquatable&lt;T&gt;.Equals
        /// when T implements it, and returns the first matching position or -1.
        /// </summary>
        public static int indexOf<T>(this IReadOnlyList<T> array, T item, int index)
        {
            var equalityComparer = EqualityComparer<T>.Default;
            for (var i = 0; i < array.Count; ++i)
            {
                if (equalityComparer.Equals(array[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        public static int lastIndexOf<T>(this IReadOnlyList<T> array, T item)
        {
            return array.lastIndexOf(item, 0);
        }

        /// <summary>
        /// Walks from the last element towards 0 and returns the first match it meets, which is the
        /// last occurrence, or -1.
        /// </summary>
        public static int lastIndexOf<T>(this IReadOnlyList<T> array, T item, int index)
        {
            var equalityComparer = EqualityComparer<T>.Default;
            for (var i = array.Count-1; i >= 0; --i)
            {
                if (equalityComparer.Equals(array[i], item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The default separator is a comma, so [1,2,3] gives "1,2,3".
        /// </summary>
        public static string join<T>(this List<T> list)
        {
            return join(list, ",");
        }

        /// <summary>
        /// A null element becomes an empty string, so [1,null,3] joins to "1,,3".
        /// </summary>
        private static List<string> toStringList<T>(List<T> list)
        {
            return list.Select(item => item == null ? "" : item.ToString()).ToList();
        }

        public static string join<T>(this List<T> list, string separator)
        {
            return string.Join(separator, toStringList(list));
        }

        /// <summary>
        /// The search starts at the last position and moves backwards over the whole list.
        /// </summary>
        public static int lastIndexOf<T>(this List<T> list, T item)
        {
            return list.lastIndexOf(item, list.Count - 1);
        }

        public static int lastIndexOf<T>(this List<T> list, T item, int fromIndex)
        {
            return list.LastIndexOf(item, fromIndex);
        }

        /// <summary>
        /// U comes first among the type parameters, so an explicit call is written map&lt;U, T&gt;;
        /// the result has the same length and order as the source.
        /// </summary>
        public static List<U> map<U, T>(this List<T> list, Func<T, U> func)
        {
            var result = new List<U>();
            foreach (var item in list)
            {
                result.Add(func(item));
            }
            return result;
        }

        /// <summary>
        /// The callback gets each element with its position, from 0 up to Count - 1.
        /// </summary>
        public static List<U> map<U, T>(this List<T> list, Func<T, int, U> func)
        {
            var result = new List<U>();
            for (var i = 0; i < list.Count; ++i)
            {
                result.Add(func(list[i], i));
            }
            return result;
        }

        public static List<U> map<U, T>(this T[] list, Func<T, U> func)
        {
            var result = new List<U>();
            foreach (var item in list)
            {
                result.Add(func(item));
            }
            return result;
        }

        public static List<U> map<U, T>(this T[] list, Func<T, int, U> func)
        {
            var result = new List<U>();
            for (var i = 0; i < list.Length; ++i)
            {
                result.Add(func(list[i], i));
            }
            return result;
        }

        public static List<U> map<U, T>(this IReadOnlyList<T> list, Func<T, U> func)
        {
            var result = new List<U>();
            foreach (var item in list)
            {
                result.Add(func(item));
            }
            return result;
        }

        public static List<U> map<U, T>(this IReadOnlyList<T> list, Func<T, int, U> func)
        {
            var result = new List<U>();
            for (var i = 0; i < list.Count; ++i)
            {
                result.Add(func(list[i], i));
            }
            return result;
        }

        /// <summary>
        /// Removes and returns the last element; on an empty list it returns default(T) and does
        /// not throw.
        /// </summary>
        public static T pop<T>(this List<T> list)
        {
            var index = list.Count - 1;
            if (index < 0)
            {
                return default(T);
            }
            var result = list[index];
            list.RemoveAt(index);
            return result;
        }

        /// <summary>
        /// If the params array itself is null, as in push(null) on a List&lt;string&gt;, one
        /// default element is appended. The return value is the new Count, as in JavaScript.
        /// </summary>
        public static int push<T>(this List<T> list, params T[] items)
        {
            if (items == null)
            {
                list.Add(default(T));
            }
            else
            {
                list.AddRange(items);
            }
            return list.Count;
        }

        /// <summary>
        /// Accumulator and element share one type, so this passes both type arguments as T to the
        /// shared worker.
        /// </summary>
        public static T reduce<T>(this List<T> list, Func<T, T, T> func, T initialValue = default(T))
        {
            return list.reduceInternal<T, T>(func, initialValue);
        }

        public static T1 reduce<T1, T>(this List<T> list, Func<T1, T, T1> func, T1 initialValue = default(T1))
        {
            return list.reduceInternal<T1, T>(func, initialValue);
        }

        /// <summary>
        /// A null initialValue means no seed was given. If the list is also empty it throws
        /// InvalidOperationException. Otherwise element 0 becomes the seed and the fold starts at
        /// index 1: ["a","b","c"] with (x,y)=&gt;x+y goes "a", "ab", "abc".
        /// </summary>
        private static T1 reduceInternal<T1, T>(this List<T> list, Func<T1, T, T1> func, T1 initialValue = default(T1))
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var i = 0;
            if (initialValue == null && self.Count > 0)
            {
                // The seed is cast directly when the first element's runtime type fits T1, and
                // goes through Convert.ChangeType when it does not, for example an int element
                // seeding a double accumulator.
                if (typeof(T1).IsAssignableFrom(self[0].GetType()))
                {
                    initialValue = (T1)(object)self[0];
                }
                else
                {
                    initialValue = (T1)Convert.ChangeType(self[0], typeof(T1));
                }

                i++;
            }
            var result = initialValue;
            for (; i < self.Count; i++)
            {
                result = func(result, self[i]);
            }
            return result;
        }

        /// <summary>
        /// Uses the same seed rule as reduceInternal. The index passed is the element's real
        /// position, so with no seed the first callback gets index 1.
        /// </summary>
        public static T reduce<T>(this List<T> list, Func<T, T, int, T> func, T initialValue = default(T))
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var i = 0;
            if (initialValue == null)
            {
                initialValue = self[0];
                i++;
            }
            var result = initialValue;
            for (; i < self.Count; i++)
            {
                result = func(result, self[i], i);
            }
            return result;
        }

        /// <summary>
        /// It never takes an element as the seed. The accumulator starts at initialValue, even when
        /// that is null, and the callback sees every index from 0.
        /// </summary>
        public static U reduce<U, T>(this List<T> list, Func<U, T, int, U> func, U initialValue = default)
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var result = initialValue;
            for (var i = 0; i < self.Count; i++)
            {
                result = func(result, self[i], i);
            }
            return result;
        }

        /// <summary>
        /// Folds from the last element to the first. With no seed the last element is used and the
        /// walk starts at Count - 2, so ["a","b","c"] with (x,y)=&gt;x+y gives "cba".
        /// </summary>
        public static T reduceRight<T>(this List<T> list, Func<T, T, T> func, T initialValue = default(T))
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var i = self.Count - 1;
            if (initialValue == null)
            {
                initialValue = self[self.Count - 1];
                i--;
            }
            var result = initialValue;
            for (; i >= 0; i--)
            {
                result = func(result, self[i]);
            }
            return result;
        }

        /// <summary>
        /// Same right-to-left seeding, and the callback gets each element's real position, from
        /// Count - 2 down to 0 when seeded.
        /// </summary>
        public static T reduceRight<T>(this List<T> list, Func<T, T, int, T> func, T initialValue = default(T))
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var i = self.Count - 1;
            if (initialValue == null)
            {
                initialValue = self[self.Count - 1];
                i--;
            }
            var result = initialValue;
            for (; i >= 0; i--)
            {
                result = func(result, self[i], i);
            }
            return result;
        }

        /// <summary>
        /// Like the forward U overload, it never seeds from the list and visits every index from
        /// Count - 1 down to 0.
        /// </summary>
        public static U reduceRight<U, T>(this List<T> list, Func<U, T, int, U> func, U initialValue = default(U))
        {
            var self = list;
            if (initialValue == null && self.Count == 0)
            {
                throw new InvalidOperationException();
            }
            var result = initialValue;
            for (var i = self.Count - 1; i >= 0; i--)
            {
                result = func(result, self[i], i);
            }
            return result;
        }

        /// <summary>
        /// Reverses in place and returns the same instance, so any other reference to the list sees
        /// the new order.
        /// </summary>
        public static List<T> reverse<T>(this List<T> list)
        {
            list.Reverse();
            return list;
        }

        /// <summary>
        /// Removes and returns element 0, moving the rest down one place; an empty list gives
        /// default(T).
        /// </summary>
        public static T shift<T>(this List<T> list)
        {
            if (list.Count == 0)
            {
                return default(T);
            }
            var item = list[0];
            list.RemoveAt(0);
            return item;
        }

        public static List<T> slice<T>(this List<T> list)
        {
            return slice(list, 0, list.Count);
        }

        public static List<T> slice<T>(this List<T> list, int start)
        {
            return slice(list, start, list.Count);
        }

        /// <summary>
        /// Negative positions count back from the end and are clamped at 0, then both ends are
        /// clamped to Count, and the length is never negative. With Count 5, slice(-2) gives begin
        /// 3 and end 5, so elements 3 and 4; slice(3,1) gives an empty list.
        /// </summary>
        public static List<T> slice<T>(this List<T> list, int begin, int end)
        {
            var self = list;
            if (begin < 0)
            {
                begin = System.Math.Max(0, self.Count + begin);
            }
            begin = System.Math.Min(begin, self.Count);
            if (end < 0)
            {
                end = System.Math.Max(0, self.Count + end);
            }
            end = System.Math.Min(end, self.Count);
            return self.GetRange(begin, System.Math.Max(0, end - begin));
        }

        public static List<T> slice<T>(this T[] items)
        {
            return items.slice(0, items.Length);
        }

        public static List<T> slice<T>(this T[] items, int start)
        {
            return items.slice(start, items.Length);
        }

        /// <summary>
        /// The array is copied into a list first, so the List&lt;T&gt; clamping rules apply and the
        /// result never shares storage with the array.
        /// </summary>
        public static List<T> slice<T>(this T[] items, int begin, int end)
        {
            return items.ToList().slice(begin, end);
        }

        public static List<T> slice<T>(this IReadOnlyList<T> items)
        {
            return items.slice(0, items.Count);
        }

        public static List<T> slice<T>(this IReadOnlyList<T> items, int start)
        {
            return items.slice(start, items.Count);
        }

        public static List<T> slice<T>(this IReadOnlyList<T> items, int begin, int end)
        {
            return items.ToList().slice(begin, end);
        }

        public static bool some<T>(this List<T> list, Func<T, bool> predicate)
        {
            return list.Any(predicate);
        }

        /// <summary>
        /// Stops at the first true; Count is read again on each pass.
        /// </summary>
        public static bool some<T>(this List<T> list, Func<T, int, bool> func)
        {
            var self = list;
            for (var i = 0; i < self.Count; i++)
            {
                if (func(self[i], i))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool some<T>(this IReadOnlyList<T> list, Func<T, bool> predicate)
        {
            return list.Any(predicate);
        }

        /// <summary>
        /// Sorts the receiver in place through MergeSorter and returns the same list; a null
        /// comparer is rejected before any sorting.
        /// </summary>
        public static List<T> sort<T>(this List<T> list, IComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException(nameof(comparer));
            }
            var comparison = new MergeSorter<T>(comparer);
            comparison.Sort(list);
            return list;
        }

        /// <summary>
        /// Takes a JavaScript-style numeric compare function, wraps it in DelegateComparer and
        /// hands it to the comparer overload.
        /// </summary>
        public static List<T> sort<T>(this List<T> list, Func<T, T, double> fn)
        {
            var comparison = new DelegateComparer<T>(fn);
            return list.sort(comparison);
        }

        public static List<T> sort<T>(this List<T> list, Comparison<T> comparison)
        {
            var comparer = new DelegateComparer<T>(comparison);
            return list.sort(comparer);
        }

        /// <summary>
        /// Removes deleteCount elements starting at start, inserts addItems there and returns the
        /// removed elements as a new list. [a,b,c,d].splice(1,2,x) returns [b,c] and leaves
        /// [a,x,d].
        /// </summary>
        public static List<T> splice<T>(this List<T> list, int? start, int? deleteCount = null, params T[] addItems)
        {
            var self = list;
            // A null start means Count, so nothing is removed and addItems are appended; a
            // non-null start is just unwrapped.
            var begin = start == null ? self.Count : start ?? default(int);
            if (begin < 0)
            {
                begin = System.Math.Max(0, self.Count + begin);
            }
            // A null deleteCount removes everything to the end; the count is then clamped to
            // between 0 and the elements left after begin.
            var delete = deleteCount == null ? self.Count : (deleteCount ?? default(int));
            delete = System.Math.Max(0, delete);
            delete = System.Math.Min(delete, self.Count - begin);
            var result = self.GetRange(begin, delete);
            self.RemoveRange(begin, delete);
            self.InsertRange(begin, addItems);
            return result;
        }

        /// <summary>
        /// Inserts all items at the front in argument order, so [c].unshift(a,b) gives [a,b,c];
        /// returns the new Count.
        /// </summary>
        public static int unshift<T>(this List<T> list, params T[] items)
        {
            list.InsertRange(0, items);
            return list.Count;
        }

        /// <summary>
        /// Returns the same instance, not a copy.
        /// </summary>
        public static List<T> valueOf<T>(this List<T> list)
        {
            return list;
        }

        /// <summary>
        /// Gives the same text as join(), with commas and nulls as empty strings.
        /// </summary>
        public static string toString<T>(this List<T> list)
        {
            return string.Join(",", toStringList(list));
        }

        /// <summary>
        /// A list that already is a List&lt;U&gt; comes back as the same instance. Any other list
        /// is copied, with each element cast to U; an element that does not cast throws
        /// InvalidCastException during the copy.
        /// </summary>
        public static List<U> asArray<U>(this IList list)
        {
            if (list is List<U> array)
            {
                return array;
            }
            if (list.Count == 0)
            {
                return new List<U>();
            }
            return new List<U>(list.Cast<U>());
        }

        public static List<T> asArray<T>(this List<T> list)
        {
            return list;
        }

        /// <summary>
        /// The array is always copied, so later changes to the list do not reach the array.
        /// </summary>
        public static List<T> asArray<T>(this T[] array)
        {
            return new List<T>(array);
        }

        public static T[] toArray<T>(this List<T> list)
        {
            return list.ToArray();
        }

        /// <summary>
        /// Truncates the list, or pads it with default(T), to the given length; a negative length
        /// throws ArgumentException. A fractional length rounds down when shrinking but rounds up
        /// when growing: 2.5 on a 5-element list keeps 2, while 2.5 on an empty list adds 3, for i
        /// = 0, 1 and 2.
        /// </summary>
        public static void setLength<T>(this List<T> list, double length)
        {
            if (length < 0)
            {
                throw new ArgumentException();
            }
            var cnt = list.Count;
            if (length < cnt)
            {
                list.RemoveRange((int)length, cnt - (int)length);
            }
            else if (length > cnt)
            {
                for (var i = cnt; i < length; ++i)
                {
                    list.Add(default(T));
                }
            }
        }

        /// <summary>
        /// Resizes with the setLength rules and returns the same list, so a new list can be sized
        /// and used in one expression.
        /// </summary>
        public static List<T> initialize<T>(this List<T> list, double count)
        {
            setLength(list, count);
            return list;
        }

        public static T get<T>(this List<T> list, int index)
        {
            return list[index];
        }

        /// <summary>
        /// The cast truncates toward zero, so 2.9 reads element 2 and -0.5 reads element 0;
        /// out-of-range positions throw.
        /// </summary>
        public static T get<T>(this List<T> list, double index)
        {
            return list[(int)index];
        }

        /// <summary>
        /// A null index throws ArgumentException instead of reading any element.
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

        public static T get<T>(this IReadOnlyList<T> array, int index)
        {
            return array[index];
        }

        public static T get<T>(this IReadOnlyList<T> array, double index)
        {
            return array[(int)index];
        }

        /// <summary>
        /// The index is truncated like get. The list never grows, so writing at Count or beyond
        /// throws ArgumentOutOfRangeException.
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
