/*
 * Converts between option objects and System.Text.Json elements. toJsonElement returns an option's
 * stored JSON when it has one; otherwise it serializes the value with the default option converter
 * and parses the text back into an element. object_forEach visits an object's properties.
 * arrays_to_values uses it to turn a list of elements into a list of dictionaries of plain values,
 * recursing into arrays.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    public static class _JsonSerialize
    {
        public static JsonElement toJsonElement(object value)
        {
            // An option that already keeps the JSON it was built from is returned as that element,
            // with no new serialization.
            if (value is IOption && value != null)
            {
                var ivalue = value as IOption;
                var jsonElement = ivalue.option();
                if (jsonElement != null)
                {
                    return jsonElement.Value;
                }
            }
            var converters = new List<IJsonSerializerConverter>() { _DefaultOptionJsonSerializerConverter._defaultConverter };
            var writer = new _JsonWriter();
            try
            {
                // Every settings flag is false, and the one converter in the list is the default
                // option converter.
                var serializer = new _JsonSerializer(new _JsonSerializerSettings(false, false, false, false), converters);
                serializer._serialize(writer, value);
                // The text is parsed again and cloned, so the returned element does not depend on
                // the JsonDocument created here. The writer is disposed in finally even if
                // serializing throws.
                var jsonElement = JsonDocument.Parse(writer.ToString()).RootElement;
                jsonElement = jsonElement.Clone();
                return jsonElement;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Throws an invalid-parameter error unless obj is a JSON object and f is given. f receives
        /// each property's value first and its name second, in enumeration order.
        /// </summary>
        public static void object_forEach(JsonElement obj, Action<JsonElement, string> f)
        {
            if (!obj.isObject() || f == null)
            {
                throw new RuntimeError(ErrorCode._InvalidParam);
            }
            using var jObjectAsEnumerable = obj.EnumerateObject();
            foreach(var v in jObjectAsEnumerable)
            {
                f(v.Value, v.Name);
            }
        }

        /// <summary>
        /// Each element of a becomes one dictionary. For example, [{"a":1,"b":[2]}, 3] gives [{a:1,
        /// b:[{"":2}]}, {"":3}]. An object's properties are copied by name, a lone value is stored
        /// under the fixed empty key, and arrays become nested lists of the same form. An empty
        /// list returns an empty list.
        /// </summary>
        public static List<object> arrays_to_values(List<JsonElement> a)
        {
            var res = new List<object>();
            foreach(var p in a)
            {
                if (p.isObject())
                {
                    var res2 = new Dictionary<string, object>();
                    _JsonSerialize.object_forEach(p, (v, k) =>
                    {
                        if (v.isNull())
                        {
                            res2.set(k, null);
                            return;
                        }
                        if (v.isBoolean())
                        {
                            res2.set(k, v.boolValue());
                            return;
                        }
                        if (v.isNumber())
                        {
                            res2.set(k, v.numberValue());
                            return;
                        }
                        if (v.isString())
                        {
                            res2.set(k, v.stringValue());
                            return;
                        }
                        if (v.isArray())
                        {
                            res2.set(k, _JsonSerialize.arrays_to_values(v.arrayValue()));
                            return;
                        }
                        // Nested objects are not converted and stay as JsonElement values.
                        if (v.isObject())
                        {
                            res2.set(k, v);
                            return;
                        }
                    });
                    res.push(res2);
                    continue;
                }
                // Non-object elements such as null, a bool, a number, a string or an array are
                // wrapped in a single-entry dictionary so the result holds only dictionaries.
                var res3 = new Dictionary<string, object>();
                var key = "";
                if (p.isNull())
                {
                    res3.set(key, null);
                }
                else if (p.isBoolean())
                {
                    res3.set(key, p.boolValue());
                }
                else if (p.isNumber())
                {
                    res3.set(key, p.numberValue());
                }
                else if (p.isString())
                {
                    res3.set(key, p.stringValue());
                }
                else if (p.isArray())
                {
                    res3.set(key, _JsonSerialize.arrays_to_values(p.arrayValue()));
                }
                else if (p.isObject())
                {
                    res3.set(key, p);
                }
                res.push(res3);
            }
            return res;
        }
    }
}
