/*
 * Helpers that let translated code call toString, turn loosely typed values into List<T> and cast
 * with As<T>. asArray tries direct conversions first, falls back to reflection over List<>
 * instances, and throws when none fits.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GrapeCity.DataVisualization.TypeScript
{
    public static class Extensions
    {
        public static string toString(this object obj)
        {
            return obj.ToString();
        }
        public static List<T> asArray<T>(this object obj)
        {
            //FillArray
            PropertyInfo getLength = null, getValue = null;
            int len = 0, i = 0;

            // A List<T> is returned as the same instance, so changes through the result affect the
            // caller's list.
            var list = obj as List<T>;
            if (list != null)
            {
                return list;
            }


            var t = obj as IReadOnlyList<T>;
            if (t != null)
            {
                return t.ToList();
            }

            // IReadOnlyList is covariant, so lists of any reference type land here; OfType drops
            // nulls and elements that are not T.
            var t2 = obj as IReadOnlyList<object>;
            if (t2 != null)
            {
                return t2.OfType<T>().ToList();
            }
            // Reached by lists with value-type elements, such as a List<int> requested as
            // List<double>: each item that is not T goes through Convert.ChangeType, so 1 becomes
            // 1.0.
            if (obj.GetType().IsGenericType &&
                obj.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = new List<T>();
                var type = obj.GetType();
                getLength = type.GetProperty("Count");
                getValue = type.GetProperty("Item");
                len = (int)getLength.GetValue(obj);

                for (; i < len; i++)
                {
                    var rlt = getValue.GetValue(obj, new object[] { i });
                    if (rlt is T)
                    {
                        var element = (T)rlt;
                        result.Add(element);
                    }
                    else
                    {
                        result.Add((T)Convert.ChangeType(rlt, typeof(T)));
                    }
                }
                return result;
            }
            throw new InvalidOperationException("Object " + obj.GetType().FullName + " couldn't convert to List<T>");
        }

        public static T As<T>(this object obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            // DataValueType is built around the value, with a null second argument, rather than
            // cast.
            if (typeof(T) == typeof(DataValueType))
            {
                return (T)(object)new DataValueType(obj as object, null);
            }
            // Any other type gets a plain cast, which throws InvalidCastException on a mismatch,
            // including unboxing a boxed int as double.
            return (T)obj;
        }
    }
}
