/*
 * Loose conversion helpers: toString forwards to ToString, asArray turns list-shaped objects into
 * List<T>, and As<T> casts, wrapping into DataValueType when asked.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.TypeScript {
    public static class Extensions {
        public static string toString(this object obj)
        {
            return obj.ToString();
        }

        /// <summary>
        /// Accepts only a List&lt;T&gt; or an object whose runtime type name is ListOfObject. The
        /// latter is copied element by element: directly if it is a List&lt;object&gt;, otherwise
        /// through its Count property and Item indexer via reflection. Anything else throws.
        /// </summary>
        public static List<T> asArray<T>(this object obj) {
            if (obj is List<T> arg)
                return arg;
            if (obj.GetType().Name == "ListOfObject") {
                var result = new List<T>();
                if (obj is List<object> objects) {
                    foreach (var o in objects)
                        result.Add((T)o);
                    return result;
                }
                var length = (int)obj.GetType().GetProperty("Count").GetValue(obj);
                var prop = obj.GetType().GetProperty("Item");
                for (int i = 0; i < length; i++)
                    result.Add((T)prop.GetValue(obj, new object[] { i }));
                return result;
            }
            throw new InvalidOperationException("compiled obj is not typeof List<T> or List<object>");
        }
#pragma warning disable RCS1261 // Convert method to extension method.
        /// <summary>
        /// Null gives default(T). Otherwise the cast unboxes exactly, so a boxed int requested as
        /// double throws InvalidCastException.
        /// </summary>
        public static T As<T>(this object obj) {
            if (obj == null)
                return default(T);
            if (typeof(T) == typeof(DataValueType))
                return (T)(object)new DataValueType(obj, null);
            return (T)obj;
        }
#pragma warning restore RCS1261 // Convert method to extension method.
    }
}
