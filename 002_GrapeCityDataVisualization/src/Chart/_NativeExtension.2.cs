/*
 * Gives the chart code small runtime helpers: string and date checks, unwrapping of nullables, and
 * reflection-based reading and writing of members named by a string. Reads go from
 * _getPropertyValue through _getPropertyValueTo, and through _getIndexValueOrFieldValue when the
 * name ends in "__key#". Writes take the matching path from _setPropertyValue through
 * _setIndexValueOrFieldValue to _setValue. _setValue assigns directly when the types fit, and
 * otherwise converts the value through JSON and a member converter. _format turns its arguments
 * into script-like literal text before invariant-culture composite formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Linq;
using System.Reflection;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _NativeExtension
    {
        public static bool _isMacOS()
        {
            // Compares only with PlatformID.Unix, so any system that .NET reports as Unix gives
            // true here.
            return Environment.OSVersion.Platform == PlatformID.Unix;
        }

        public static bool _isNullOrEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool _isNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static double? _parseDateByPlatform(string value)
        {
            // A string with no offset is read as UTC, and text that does not parse gives null
            // instead of throwing; the number comes from the Date wrapper's valueOf.
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var result) ? (double?)new Date(result).valueOf() : null;
        }

        public static string _hashCodeOfString(string value)
        {
            // Null and empty both give "", so callers cannot tell them apart. Other strings give
            // the decimal text of string.GetHashCode, which .NET Core randomizes per process, so
            // the result holds only within one run.
            if (value == null || value.Length == 0) return "";
            return value.GetHashCode().ToString();
        }

        public static int _findIndex<T>(List<T> array, PredicateCallback<T> predicate)
        {
            // A null list gives -1, the same answer as a list with no match.
            return array != null ? array.findIndex((item) => predicate(item)) : -1;
        }

        public static T _find<T>(List<T> array, PredicateCallback<T> predicate)
        {
            return array != null ? array.find((item) => predicate(item)) : default(T);
        }

        public static bool _toNonNullBoolean(bool? value)
        {
            // Nullable.Value throws InvalidOperationException when there is no value, so callers
            // must pass a non-null value; the same holds for _toNonNullNumber.
            return value.Value;
        }

        public static double _toNonNullNumber(double? value)
        {
            return value.Value;
        }

        /// <summary>
        /// Dictionaries report their keys as strings. For any other object, field names come first
        /// and then property names, public and non-public, instance and static. obj must not be
        /// null, because GetType is called on it.
        /// </summary>
        public static List<string> _getPropertyNames(object obj, bool inherit)
        {
            if (obj is IDictionary dictObj)
            {
                var list = new List<string>();
                foreach (var key in dictObj.Keys)
                {
                    list.Add(Convert.ToString(key));
                }
                return list;
            }

            var names = new List<string>();
            var bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // DeclaredOnly limits the lookup to members declared on the runtime type itself,
            // leaving out those of its base types.
            var flags = inherit ? bindingFlags : (bindingFlags | BindingFlags.DeclaredOnly);
            var fieldInfos = obj.GetType().GetFields(flags);
            for (var i = 0; i < fieldInfos.Length; ++i)
            {
                var fieldInfo = fieldInfos[i];
                names.Add(fieldInfo.Name);
            }
            var propertyInfos = obj.GetType().GetProperties(flags);
            for (var i = 0; i < propertyInfos.Length; ++i)
            {
                var propertyInfo = propertyInfos[i];
                names.Add(propertyInfo.Name);
            }
            return names;
        }

        public static bool _hasProperty(object obj, string name, bool inherit)
        {
            if (obj is IDictionary dictObj)
            {
                return dictObj.Contains(name);
            }
            else if (obj is JsonElement jsonObj)
            {
                // TryGetProperty throws unless the element's ValueKind is Object, so arrays and
                // primitives cannot be passed here.
                return jsonObj.TryGetProperty(name, out var _);
            }
            else
            {
                var bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                var flags = inherit ? bindingFlags : (bindingFlags | BindingFlags.DeclaredOnly);
                var type = obj.GetType();
                // A property or a field with this name counts, found under the same flags that
                // _getPropertyNames uses.
                return type.GetProperty(name, flags) != null || type.GetField(name, flags) != null;
            }
        }

        /// <summary>
        /// Undefined is plain null, so a caller cannot tell it apart from a real null.
        /// </summary>
        public static readonly object Undefined = null;


        static readonly Type decimalType = typeof(decimal);
        /// <summary>
        /// When the lookup gives null and obj is not a list, the method returns the object's own
        /// "__baseSeries" member instead. A decimal result is turned into a double, so a decimal
        /// 1.5m reaches callers as 1.5.
        /// </summary>
        public static object _getPropertyValue(object obj, string name)
        {
            var value = _getPropertyValueTo(obj, name);
            if (value == null)
            {
                if (!(obj is IList))
                {
                    if (name != "__baseSeries")
                    {
                        value = _getPropertyValueTo(obj, "__baseSeries");
                    }
                }
            }
            if (value != null)
            {
                if (value.GetType() == decimalType)
                {
                    value = Convert.ToDouble(value);
                }
            }
            
            return value;
        }

        private static object _getPropertyValueTo(object obj, string name, bool inherit = false)
        {
            // _getPropertyValue calls this with the default inherit = false. A dictionary then
            // answers only by key, and a missing key gives null without trying reflection.
            if (!inherit)
            {
                if (obj is System.Collections.IDictionary dictObj)
                {
                    if (dictObj.Contains(name))
                    {
                        return dictObj[name];
                    }
                    return null;
                }
            }

            if (obj != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    if (obj is System.Type tp)
                    {
                        // For a Type, the name must be a static field. A missing name makes
                        // GetField return null, and the GetValue call on it then throws.
                        return tp.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
                    }

                    string keyString = null;
                    /*
                     * 对数组第一个元素的特性支持， 如SeriesOptions的Marker 实际为array 在编辑器中也以正常的对象处理
                     */
                    if (name[name.Length - 1] == '#' && name.LastIndexOf("__") >= 0)
                    {
                        var lastIndex = name.LastIndexOf("__");
                        keyString = name.Substring(lastIndex + 2, name.Length - lastIndex - 3);
                        name = name.Substring(0, lastIndex);
                    }

                    var type = obj.GetType();
                    PropertyInfo propertyInfo = null;
                    FieldInfo fieldInfo = null;
                    // GetProperty(name) with no flags finds only public members. With inherit
                    // true, properties are skipped and only fields are searched.
                    if (!inherit)
                    {
                        if ((propertyInfo = type.GetProperty(name)) != null)
                        {
                            var value = propertyInfo.GetValue(obj);
                            if (!string.IsNullOrEmpty(keyString))
                            {
                                return _getIndexValueOrFieldValue(value, keyString);
                            }
                            return value;
                        }
                    }
                    if ((fieldInfo = type.GetField(name)) != null)
                    {
                        var value = fieldInfo.GetValue(obj);
                        if (!string.IsNullOrEmpty(keyString))
                        {
                            return _getIndexValueOrFieldValue(value, keyString);
                        }
                        return value;
                    }
                }
            }
            return null;
        }
        private static object _getIndexValueOrFieldValue(object obj, string name)
        {
            object[] indexValue = null;
            // A key that parses as an int uses an int indexer, so "0" reads list[0]; any other key
            // uses a string indexer, so "x" reads dict["x"].
            if (int.TryParse(name, out var index))
            {
                indexValue = new object[] { index };
            }
            else
            {
                indexValue = new object[] { name };
            }

            // The indexer must be the one named "Item" with a matching parameter type. If none
            // exists, GetProperty returns null and the call throws.
            return obj.GetType().GetProperty("Item", new[] { indexValue[0].GetType() }).GetValue(obj, indexValue);
        }


        /// <summary>
        /// Writes follow the same naming rules as reads. A dictionary takes the value under the
        /// key, adding or replacing it. A name that matches no member, a read-only property, or an
        /// init-only field is ignored with no error.
        /// </summary>
        public static void _setPropertyValue(object obj, string name, object value)
        {
            if (obj is IDictionary dictObj)
            {
                dictObj[name] = value;
                return;
            }
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    string keyString = null;
                    /*
                     * 对数组第一个元素的特性支持， 如SeriesOptions的Marker 实际为array 在编辑器中也以正常的对象处理
                     */
                    if (name[name.Length - 1] == '#' && name.LastIndexOf("__") >= 0)
                    {
                        int lastIndex2 = name.LastIndexOf("__");
                        keyString = name.Substring(lastIndex2 + 2, name.Length - lastIndex2 - 3);
                        name = name.Substring(0, lastIndex2);
                    }

                    var type = obj.GetType();
                    PropertyInfo propertyInfo = null;
                    FieldInfo fieldInfo = null;
                    if ((propertyInfo = type.GetProperty(name)) != null)
                    {
                        if (!string.IsNullOrEmpty(keyString))
                        {
                            // A keyed write changes the collection held by the member in place, so
                            // the member itself need not be writable.
                            _setIndexValueOrFieldValue(propertyInfo.GetValue(obj), value, keyString);
                            return;
                        }

                        if (propertyInfo.CanWrite)
                        {
                            _setValue(obj, propertyInfo, value);
                            return;
                        }
                    }
                    else if ((fieldInfo = type.GetField(name)) != null)
                    {
                        if (!string.IsNullOrEmpty(keyString))
                        {
                            _setIndexValueOrFieldValue(fieldInfo.GetValue(obj), value, keyString);
                            return;
                        }
                        if (!fieldInfo.IsInitOnly)
                        {
                            _setValue(obj, fieldInfo, value);
                        }
                    }
                }
            }
        }

        private static void _setIndexValueOrFieldValue(object obj, object value, string name)
        {
            object[] indexValue = null;
            // Integer keys index by position, and any other key is passed as a string.
            if (int.TryParse(name, out var index))
            {
                if (obj.GetType().Name == "")
                {
                    indexValue = new object[] { (double)index };
                }
                else
                {
                    indexValue = new object[] { index };
                }
            }
            else
            {
                indexValue = new[] { name };
            }
            // Item is looked up with no parameter types, so the collection type must have only one
            // indexer. A read-only indexer makes the write a silent no-op.
            var type = obj.GetType().GetProperty("Item");
            if (type.CanWrite)
            {
                _setValue(obj, type, value, indexValue);
            }
        }

        /// <summary>
        /// Values that are null or already assignable to the member's declared type are stored
        /// directly. Other values can be converted only for members marked with
        /// _JsonDeserializerConverterAttribute; for any other member AssertError is thrown.
        /// </summary>
        private static void _setValue(object obj, MemberInfo member, object value, object[] index = null)
        {
            Type memberType = null;
            if (member.MemberType == MemberTypes.Property)
            {
                memberType = ((PropertyInfo)member).PropertyType;
            }
            else if (member.MemberType == MemberTypes.Field)
            {
                memberType = ((FieldInfo)member).FieldType;
            }
            else
            {
                throw new AssertError(ErrorCode.UnexpectedMemberType, member);
            }

            if (value == null || memberType.IsAssignableFrom(value.GetType()))
            {
                if (member.MemberType == MemberTypes.Field)
                {
                    (member as FieldInfo).SetValue(obj, value);
                    return;
                }
                (member as PropertyInfo).SetValue(obj, value, index);
                return;
            }

            if (member.GetCustomAttributes(typeof(_JsonDeserializerConverterAttribute)).Count() > 0)
            {
                JsonElement? jsonValue = null;
                // The value is turned into a JsonElement first. A JsonElement is used as it is.
                // Numbers, strings, booleans and plain objects are serialized to UTF-8 and parsed
                // again. Clone makes the element independent of the JsonDocument it came from.
                if (value is JsonElement element)
                {
                    jsonValue = element;
                }
                else if (_anyObjectIsNumber(value) || _anyObjectIsString(value) || _anyObjectIsBoolean(value) || value.GetType().Equals(typeof(object)))
                {
                    if (value is DataValueType dataValue)
                    {
                        value = dataValue.Value;
                    }
                    var bytes = JsonSerializer.SerializeToUtf8Bytes<object>(value);
                    var root = JsonDocument.Parse(bytes).RootElement;
                    jsonValue = root.Clone();
                }

                // Any other value, such as a list, is dropped here without being set.
                if (!jsonValue.HasValue)
                {
                    return;
                }

                // Each call builds a new context, so no state carries over between conversions,
                // and a null converter means the value is not set.
                IJsonDeserializerContext context = new _JsonDeserializerContext((bool?)null);
                var converter = _JsonDeserializer._getPropertyConverter(member as PropertyInfo, jsonValue.Value, context);
                if (converter == null)
                {
                    return;
                }
                // _fromJson is found by name on the converter's runtime type and invoked through
                // reflection.
                value = converter.GetType().GetMethod("_fromJson").Invoke(converter, new object[] { jsonValue.Value, context });

                var underlyingType = Nullable.GetUnderlyingType(memberType);
                if (memberType.IsEnum)
                {
                    value = Enum.Parse(memberType, value.ToString());
                }
                else if (underlyingType != null && underlyingType.IsEnum)
                {
                    value = Enum.Parse(underlyingType, value.ToString());
                }
                else if (memberType == typeof(double) || (underlyingType != null && underlyingType == typeof(double)))
                {
                    value = ObjectUtil.ToDouble(value);
                }
                else if (memberType == typeof(string) && value is string)
                {
                    value = ObjectUtil.ToString(value);
                }
                else if (memberType == typeof(bool))
                {
                    value = ObjectUtil.ToBoolean(value);
                }

                if (member.MemberType == MemberTypes.Field)
                {
                    (member as FieldInfo).SetValue(obj, value);
                    return;
                }
                (member as PropertyInfo).SetValue(obj, value, index);
                return;
            }
            throw new AssertError(ErrorCode.UnexpectedValueType);
        }

        /// <summary>
        /// With no arguments the format string comes back untouched, so escaped braces such as "{{"
        /// stay doubled. For example, _format("{0} in {1}", "a", a list holding 1 and null) gives
        /// "'a' in [1,undefined]".
        /// </summary>
        public static string _format(string format, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                var list = new List<object>();
                foreach (var arg in args)
                {
                    list.Add(_getFormatHandler(arg));
                }
                return string.Format(CultureInfo.InvariantCulture, format, list.ToArray());
            }
            return format;
        }

        private static string _getFormatHandler(object obj)
        {
            // Null and JSON null both print as "undefined".
            if (obj == null || obj is JsonElement jsonElement && jsonElement.ValueKind == JsonValueKind.Null)
            {
                return "undefined";
            }

            // Strings are wrapped in single quotes, and the text inside is left as it is.
            if (obj is string)
            {
                return "'" + obj.ToString() + "'";
            }

            // A JsonElement that is not a string skips the branches below and falls through to the
            // JSON conversion at the end.
            if (obj is JsonElement jsonElement1)
            {
                if (jsonElement1.ValueKind == JsonValueKind.String)
                {
                    return "'" + jsonElement1.ToString() + "'";
                }
            }
            else if (obj is IList list)
            {
                // List items are formatted one by one with the same rules and joined by commas
                // with no spaces, so nested lists nest their brackets.
                var str = "[";
                for (var i = 0; i < list.Count; i++)
                {
                    var itemString = _getFormatHandler(list[i]);
                    if (i == 0)
                    {
                        str += itemString;
                    }
                    else
                    {
                        str += ',' + itemString;
                    }
                }
                str += "]";
                return str;
            }
            else if (obj is double || obj is double?)
            {
                // Invariant culture keeps "." as the decimal separator, so 1.5 prints as "1.5"
                // whatever the current culture is.
                return ((double)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is int || obj is int?)
            {
                return ((int)obj).ToString(CultureInfo.InvariantCulture);
            }
            else if (obj is long || obj is long?)
            {
                return ((long)obj).ToString(CultureInfo.InvariantCulture);
            }

            // Every other value, such as bool, float, decimal or objects, goes through
            // JsonOption.toJsonElement; a string result is quoted, and any other result prints as
            // its JSON element text.
            var jsonE = JsonOption.toJsonElement(obj);
            if (jsonE.ValueKind == JsonValueKind.String)
            {
                return "'" + jsonE.ToString() + "'";
            }
            return jsonE.ToString();
        }
        /// <summary>
        /// This and the _anyObject* members below pass straight to ObjectUtil with no checks of
        /// their own, so null and type handling are exactly ObjectUtil's.
        /// </summary>
        public static bool _anyObjectIsBoolean(object value)
        {
            return ObjectUtil.IsBoolean(value);
        }

        public static bool _anyObjectIsNumber(object value)
        {
            return ObjectUtil.IsNumber(value);
        }

        public static bool _anyObjectIsString(object value)
        {
            return ObjectUtil.IsString(value);
        }

        public static bool _anyObjectIsDate(object value)
        {
            return ObjectUtil.IsDate(value);
        }

        public static bool _anyObjectToBoolean(object value)
        {
            return ObjectUtil.ToBoolean(value);
        }

        public static double _anyObjectToNumber(object value)
        {
            return ObjectUtil.ToDouble(value);
        }

        public static string _anyObjectToString(object value)
        {
            return ObjectUtil.ToString(value);
        }

        public static Date _anyObjectToDate(object value)
        {
            return ObjectUtil.ToDate(value);
        }
    }
}
