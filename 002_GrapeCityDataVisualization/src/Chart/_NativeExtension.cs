/*
 * Static helpers let other code read and write members, format values and test types on arbitrary
 * .NET objects by name: dictionaries, JsonElements and plain objects taken apart with reflection.
 * Reads go through _getPropertyValue into getPropertyValue, and a name such as "Items.0?" is split
 * so that getExtPropertyValue can apply the trailing key to the member's indexer. Writes go
 * through _setPropertyValue into setPropertyOrFieldValue, or into setExtPropertyValue for such
 * keyed names. A value whose type does not match the member is rebuilt as a JsonElement and
 * converted by the member's _JsonDeserializerConverterAttribute. No mutable state is shared; the
 * two static fields are read-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    #region NativeExtension

    public class _NativeExtension
    {
        /// <summary>
        /// Cached so that _getPropertyValue can find boxed decimals by exact type comparison.
        /// </summary>
        private static readonly Type decimalType = typeof(decimal);

        /// <summary>
        /// This is plain null, so code comparing against it cannot tell it apart from any other
        /// null value.
        /// </summary>
        public static readonly object Undefined = null;

        public static bool _isMacOS()
        {
            // The check compares only the runtime platform ID with PlatformID.Unix.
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
            // The string is parsed with the invariant culture, and AssumeUniversal makes text
            // without a zone designator count as UTC; parse failure yields null rather than an
            // exception.
            if (DateTime.TryParse(
                value,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal,
                out DateTime parsedDate))
            {
                return new Date(parsedDate, null).valueOf();
            }
            return null;
        }

        public static string _hashCodeOfString(string value)
        {
            if (value == null || (value.Length == 0))
            {
                return "";
            }
            // The hash is returned as decimal text, so null and "" share the empty result and
            // every other string gets a numeric string.
            return value.GetHashCode().ToString();
        }

        public static int _findIndex<T>(List<T> array, PredicateCallback<T> predicate)
        {
            // A null list is treated as empty, giving -1, and the predicate is wrapped in a lambda
            // to fit ArrayExtension's callback shape.
            if (array != null)
            {
                return ArrayExtension.findIndex(array, (element) => predicate(element));
            }
            return -1;
        }

        public static T _find<T>(List<T> array, PredicateCallback<T> predicate)
        {
            // A null list gives default(T), which for reference types cannot be told apart from
            // "no match".
            if (array != null)
            {
                return ArrayExtension.find(array, (element) => predicate(element));
            }
            return default;
        }

        public static bool _toNonNullBoolean(bool? value)
        {
            // Precondition: value must be non-null, since Nullable<T>.Value throws
            // InvalidOperationException otherwise.
            return value.Value;
        }

        public static double _toNonNullNumber(double? value)
        {
            // Same precondition as _toNonNullBoolean: a null argument throws
            // InvalidOperationException.
            return value.Value;
        }

        public static List<string> _getPropertyNames(object obj, bool inherit)
        {
            // For a dictionary the key set is the property list, with each key turned to text by
            // Convert.ToString.
            if (obj is IDictionary dict)
            {
                var names = new List<string>();
                foreach (var key in dict.Keys)
                {
                    names.Add(Convert.ToString(key));
                }
                return names;
            }
            else
            {
                var names = new List<string>();
                // The flags cover public instance and static members; the flag set passed to the
                // reflection calls below comes out the same whichever way inherit is set.
                var bindingFlags = (BindingFlags.Instance | BindingFlags.Default | BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.Public);
                // Fields are listed before properties, so names come out in that order and a field
                // and a property sharing a name both appear.
                foreach (var field in inherit ? obj.GetType().GetFields(bindingFlags) : obj.GetType().GetFields(bindingFlags | BindingFlags.IgnoreCase))
                {
                    names.Add(field.Name);
                }
                foreach (var property in inherit ? obj.GetType().GetProperties(bindingFlags) : obj.GetType().GetProperties(bindingFlags | BindingFlags.IgnoreCase))
                {
                    names.Add(property.Name);
                }
                return names;
            }
        }

        public static bool _hasProperty(object obj, string name, bool inherit)
        {
            if (obj is IDictionary dict)
            {
                // A dictionary answers by key membership and a JsonElement by TryGetProperty, so
                // neither looks at declared .NET members.
                return dict.Contains(name);
            }
            else if (obj is JsonElement element)
            {
                return element.TryGetProperty(name, out var _);
            }
            else
            {
                var typ = obj.GetType();
                var bindingFlags = (BindingFlags.Instance | BindingFlags.Default | BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.Public);
                // When inherit is false the search widens to non-public members; either way a
                // property or a field of that name counts as a hit.
                return inherit ?
                    typ.GetProperty(name, bindingFlags) != null || typ.GetField(name, bindingFlags) != null :
                    typ.GetProperty(name, bindingFlags | BindingFlags.NonPublic) != null || typ.GetField(name, bindingFlags | BindingFlags.NonPublic) != null;
            }
        }

        public static object _getPropertyValue(object obj, string name)
        {
            var value = getPropertyValue(obj, name, false);
            // Code written against a "length" property on lists is mapped to IList.Count, but only
            // when the plain lookup found nothing.
            if (value == null && obj is IList && name == "length")
            {
                value = getPropertyValue(obj, "Count", false);
            }
            // Decimals are returned as double so that callers only meet one floating numeric type.
            if (value != null && value.GetType() == decimalType)
            {
                value = Convert.ToDouble(value);
            }
            return value;
        }

        public static void _setPropertyValue(object obj, string name, object value)
        {
            // Dictionaries take any name, including an empty one, and a missing key is added.
            if (obj is IDictionary dict)
            {
                dict[name] = value;
            }
            else if (obj != null && !string.IsNullOrEmpty(name))
            {
                string extName = null;
                var dotIndex = name.LastIndexOf('.');
                // A name ending in '?' with a dot is split into member and indexer key; for
                // "Items.0?" the dot is at 5, so extName = Substring(6, 8-5-2) = "0" and name
                // becomes "Items".
                if (name[name.Length - 1] == '?' && dotIndex >= 0)
                {
                    extName = name.Substring(dotIndex + 1, name.Length - dotIndex - 2);
                    name = name.Substring(0, dotIndex);
                }
                var currentType = obj.GetType();
                // Only public members are searched; a read-only property or a readonly field is
                // left unchanged without any error, as is a missing member.
                var property = currentType.GetProperty(name);
                if (property != null)
                {
                    // With a key, the indexer of the member's current value is written instead, so
                    // the member itself need not be writable.
                    if (!string.IsNullOrEmpty(extName))
                    {
                        setExtPropertyValue(property.GetValue(obj), value, extName);
                        return;
                    }
                    else if (property.CanWrite)
                    {
                        setPropertyOrFieldValue(obj, property, value);
                        return;
                    }
                }
                else
                {
                    // Fields are tried only when no public property of that name exists.
                    var field = currentType.GetField(name);
                    if (field != null)
                    {
                        if (!string.IsNullOrEmpty(extName))
                        {
                            setExtPropertyValue(field.GetValue(obj), value, extName);
                            return;
                        }
                        else if (!field.IsInitOnly)
                        {
                            setPropertyOrFieldValue(obj, field, value);
                            return;
                        }
                    }
                }
            }
        }

        public static string _format(string format, params object[] args)
        {
            // Every argument is rewritten as text first, so string.Format receives only strings;
            // for example _format("{0} in {1}", "a", list of 1 and 2.5) yields "\"a\" in list(1,
            // 2.5)".
            if (args != null && args.Length != 0)
            {
                var formatedArgs = new List<object>();
                foreach (var arg in args)
                {
                    formatedArgs.Add(formatFormattedArg(arg));
                }
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, formatedArgs.ToArray());
            }
            else
            {
                // With no arguments the format is returned as is, so escaped braces such as "{{"
                // are not reduced.
                return format;
            }
        }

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

        /// <summary>
        /// Produces a literal-like text form of one value: quoted strings, "null", list(...) for
        /// lists, and invariant-culture numbers so that decimal separators do not depend on the
        /// current culture.
        /// </summary>
        private static string formatFormattedArg(object arg)
        {
            // A JsonElement holding JSON null is treated the same as a .NET null.
            if (arg == null || (arg is JsonElement nullElementArg && nullElementArg.ValueKind == JsonValueKind.Null))
            {
                return "null";
            }
            else if (arg is string)
            {
                // Quotes are added around the text; characters inside are not escaped.
                return "\"" + arg.ToString() + "\"";
            }
            else if (arg is JsonElement jsonElementArg && jsonElementArg.ValueKind == JsonValueKind.String)
            {
                return "\"" + jsonElementArg.ToString() + "\"";
            }
            else if (arg is IList listArg)
            {
                // Items are formatted recursively, so nested lists become nested list(...) groups
                // joined by ", ".
                var strOfList = "list(";
                for (var i = 0; i < listArg.Count; i++)
                {
                    var item = formatFormattedArg(listArg[i]);
                    if (i == 0)
                    {
                        strOfList += item;
                    }
                    else
                    {
                        strOfList = strOfList + ", " + item;
                    }
                }
                strOfList += ")";
                return strOfList;
            }
            else if (arg is double || arg is double?)
            {
                double numberArg = (double)arg;
                return numberArg.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (arg is int || arg is int?)
            {
                int numberArg = (int)arg;
                return numberArg.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (arg is long || arg is long?)
            {
                long numberArg = (long)arg;
                return numberArg.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Any other value goes through _UndefinedOptionConverter.jsonElementToString, and
                // only string-kind results are quoted.
                var str = _UndefinedOptionConverter.jsonElementToString(arg);
                if (str.ValueKind == JsonValueKind.String)
                {
                    return "\"" + str.ToString() + "\"";
                }
                else
                {
                    return str.ToString();
                }
            }
        }

        /// <summary>
        /// Looks up the name as a dictionary key, a static field, a public property or a public
        /// field, and returns null when nothing matches; _getPropertyValue passes inherit as false.
        /// </summary>
        private static object getPropertyValue(object obj, string name, bool inherit = false)
        {
            // A dictionary returns here and never reaches reflection, so a missing key gives null
            // even if the dictionary type has a property of that name.
            if (!inherit)
            {
                if (obj is IDictionary dict)
                {
                    if (dict.Contains(name))
                    {
                        return dict[name];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    // A Type argument reads a public static field of that type, with null as the
                    // instance.
                    if (obj is Type staticType)
                    {
                        return staticType.GetField(name, BindingFlags.Static | BindingFlags.Public).GetValue(null);
                    }
                    string extName = null;
                    var dotIndex = name.LastIndexOf('.');
                    // Uses the same "member.key?" split as _setPropertyValue; the empty-name check
                    // above keeps the last-character index in range.
                    if (name[name.Length - 1] == '?' && dotIndex >= 0)
                    {
                        extName = name.Substring(dotIndex + 1, name.Length - dotIndex - 2);
                        name = name.Substring(0, dotIndex);
                    }
                    var currentType = obj.GetType();
                    PropertyInfo property = null;
                    FieldInfo field = null;
                    // Properties are consulted only when inherit is false; otherwise only fields
                    // are searched.
                    if (!inherit)
                    {
                        property = currentType.GetProperty(name);
                        if (property != null)
                        {
                            var value = property.GetValue(obj);
                            if (!string.IsNullOrEmpty(extName))
                            {
                                return getExtPropertyValue(value, extName);
                            }
                            else
                            {
                                return value;
                            }
                        }
                    }
                    // Reached when no public property matched, so a field is the fallback.
                    field = currentType.GetField(name);
                    if (field != null)
                    {
                        var value = field.GetValue(obj);
                        if (!string.IsNullOrEmpty(extName))
                        {
                            return getExtPropertyValue(value, extName);
                        }
                        else
                        {
                            return value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads obj[name] through the reflected "Item" indexer, choosing its parameter type from
        /// the key.
        /// </summary>
        private static object getExtPropertyValue(object obj, string name)
        {
            var para2 = new object[] { };
            // A key that parses as an integer selects an int indexer, such as a list's; anything
            // else selects a string indexer, such as a dictionary's.
            if (int.TryParse(name, out var index))
            {
                para2 = new object[] { index };
            }
            else
            {
                para2 = new object[] { name };
            }
            // The indexer is matched on the exact key type, so one overloaded on another type is
            // not found.
            var indexer = obj.GetType().GetProperty("Item", new Type[] { para2[0].GetType() });
            return indexer.GetValue(obj, para2);
        }

        /// <summary>
        /// Writes obj[name] = value through the "Item" indexer, keeping the type conversion done by
        /// setPropertyOrFieldValue.
        /// </summary>
        private static void setExtPropertyValue(object obj, object value, string name)
        {
            object[] para2 = null;
            if (int.TryParse(name, out var index))
            {
                // Objects whose runtime type is named "Array" get the integer key boxed as a
                // double instead of an int.
                if (obj.GetType().Name == "Array")
                {
                    para2 = new object[] { (double)(index) };
                }
                else
                {
                    para2 = new object[] { index };
                }
            }
            else
            {
                para2 = new object[] { name };
            }
            // The indexer is fetched without parameter types here, and a read-only one is skipped
            // without error.
            var property = obj.GetType().GetProperty("Item");
            if (property.CanWrite)
            {
                setPropertyOrFieldValue(obj, property, value, para2);
            }
        }

        /// <summary>
        /// Assigns a value to a property, field or indexer, converting it when its type does not
        /// fit the member's declared type; parameters carries indexer keys.
        /// </summary>
        private static void setPropertyOrFieldValue(object obj, MemberInfo propertyOrField, object value, object[] parameters = null)
        {
            Type converterType = null;
            if (propertyOrField.MemberType == MemberTypes.Property)
            {
                converterType = ((PropertyInfo)propertyOrField).PropertyType;
            }
            else if (propertyOrField.MemberType == MemberTypes.Field)
            {
                converterType = ((FieldInfo)propertyOrField).FieldType;
            }
            else
            {
                throw new AssertError(ErrorCode.Chart_Argument_Error, propertyOrField);
            }
            // Null or an already compatible value is assigned directly with no conversion.
            if (value == null || converterType.IsAssignableFrom(value.GetType()))
            {
                if (propertyOrField.MemberType == MemberTypes.Field)
                {
                    (propertyOrField as FieldInfo).SetValue(obj, value);
                }
                else
                {
                    (propertyOrField as PropertyInfo).SetValue(obj, value, parameters);
                }
                return;
            }
            // Mismatched values can only be converted through this attribute; without it a
            // NotImplementedError is thrown.
            var customAttributes = propertyOrField.GetCustomAttributes(typeof(_JsonDeserializerConverterAttribute));
            if (customAttributes.Count() > 0)
            {
                // The value must first become a JsonElement: one passed in is used as is, and
                // numbers, strings, booleans or bare objects are serialized to JSON and parsed
                // back.
                JsonElement? element = null;
                if (value is JsonElement)
                {
                    var valueElement = (JsonElement)value;
                    element = valueElement;
                }
                else
                {
                    // Value is non-null here because null was handled above, so GetType is safe.
                    if (_anyObjectIsNumber(value) || _anyObjectIsString(value) || _anyObjectIsBoolean(value) || value.GetType().Equals(typeof(object)))
                    {
                        if (value is DataValueType dataValue)
                        {
                            value = dataValue.Value;
                        }
                        var valueStream = JsonSerializer.SerializeToUtf8Bytes(value);
                        var valueElement = JsonDocument.Parse(valueStream).RootElement;
                        // Clone lets the element outlive its JsonDocument.
                        element = valueElement.Clone();
                    }
                }
                // Values that could not be turned into JSON, such as other object types, leave the
                // member unchanged.
                if (!element.HasValue)
                {
                    return;
                }
                bool? serializeForJson = null;
                // The attribute instance itself acts as the converter; its _fromJsonElement builds
                // an object for the target type.
                var self = (_NativeConvertible)propertyOrField.GetCustomAttributes(typeof(_JsonDeserializerConverterAttribute)).First();
                IJsonDeserializerContext context = new _JsonDeserializerContext(serializeForJson);
                var obj2 = self._fromJsonElement(element.Value, converterType, context);
                if (obj2 != null)
                {
                    // The built object's _setPropertyValue is found and called by reflection, and
                    // its return value becomes the value to assign.
                    var invoke1 = obj2.GetType().GetMethod("_setPropertyValue");
                    var _this = obj2;
                    var parameters1 = new object[] { element.Value, context };
                    value = invoke1.Invoke(_this, parameters1);
                }
                else
                {
                    return;
                }

                // The result is then coerced to the declared type: enums, and nullable enums, are
                // parsed from the value's text, while doubles, strings and bools go through
                // ObjectUtil.
                var underlyingType = Nullable.GetUnderlyingType(converterType);
                if (converterType.IsEnum)
                {
                    // Enum.Parse throws ArgumentException when the text names no member of the
                    // enum.
                    value = Enum.Parse(converterType, value.ToString());
                }
                else if (underlyingType != null && underlyingType.IsEnum)
                {
                    value = Enum.Parse(underlyingType, value.ToString());
                }
                else if (converterType == typeof(double) || underlyingType == typeof(double))
                {
                    value = ObjectUtil.ToDouble(value);
                }
                else if (converterType == typeof(string) && value is string)
                {
                    value = ObjectUtil.ToString(value);
                }
                else if (converterType == typeof(bool))
                {
                    value = ObjectUtil.ToBoolean(value);
                }
                // Fields ignore indexer parameters; properties receive them, which indexers need.
                if (propertyOrField.MemberType == MemberTypes.Field)
                {
                    (propertyOrField as FieldInfo).SetValue(obj, value);
                }
                else
                {
                    (propertyOrField as PropertyInfo).SetValue(obj, value, parameters);
                }
            }
            else
            {
                throw new AssertError(ErrorCode.NotImplementedError);
            }
        }
    }
    #endregion
}
