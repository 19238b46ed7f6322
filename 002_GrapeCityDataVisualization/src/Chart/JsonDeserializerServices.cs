/*
 * Fills the writable public properties of an existing object from a JSON object by reflection,
 * matching each JSON member to a property of the same name. Properties marked with
 * _JsonDeserializerConverterAttribute are read through a converter's "deserialize" method. All
 * other properties go through ConvertJsonValue, which maps a JSON value kind and a target type to
 * a CLR value. One context object is shared across all properties and carries the _isIgnored flag.
 * Any error that reflection wraps in TargetInvocationException is unwrapped before it is rethrown,
 * so callers see the underlying exception.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    internal partial class JsonDeserializerServices
    {
        /// <summary>
        /// Returns the same target instance it was given, so calls can be chained; a null target, a
        /// missing element or a non-object element leaves the target untouched.
        /// </summary>
        public static T Populate<T>(T target, JsonElement? json, IJsonDeserializerContext context = null)
        {
            if (((object)target == null) || (!json.HasValue) || (json.Value.ValueKind != JsonValueKind.Object))
            {
                return target;
            }
            // A fresh default context is created only when the caller passes none, so the
            // converters in this call share a single context.
            if (context == null)
            {
                context = new _JsonDeserializerContext(null);
            }
            foreach (JsonProperty property in json.Value.EnumerateObject())
            {
                try
                {
                    PropertyInfo propertyInfo;
                    // Lookup is by exact member name on the runtime type, so a JSON member with no
                    // matching public property is skipped rather than treated as an error.
                    propertyInfo = target.GetType().GetProperty(property.Name);
                    if ((propertyInfo == null) || (!propertyInfo.CanWrite))
                    {
                        continue;
                    }
                    // The flag is cleared before each property, so a value set while reading one
                    // property cannot carry over to the next.
                    context._isIgnored = false;
                    // A property that has the attribute never falls back to ConvertJsonValue: if
                    // no converter is chosen, the property is skipped.
                    if (propertyInfo.GetCustomAttributes(typeof(_JsonDeserializerConverterAttribute)).Count() > 0)
                    {
                        object converter = _JsonDeserializer._getPropertyConverter(propertyInfo, property.Value, context);
                        if (converter != null)
                        {
                            context._isIgnored = false;
                            // The converter is bound only by a public method named "deserialize"
                            // that takes the element and the context; its return value is then
                            // coerced to the property type.
                            MethodInfo deserializeMethod = converter.GetType().GetMethod("deserialize");
                            object[] arguments = new object[] { property.Value, context };
                            object value = deserializeMethod.Invoke(converter, arguments);
                            value = _Reflect._convertType(value, propertyInfo.PropertyType);
                            propertyInfo.SetValue(target, value);
                            continue;
                        }
                        if (context._isIgnored)
                        {
                            context._isIgnored = false;
                        }
                        continue;
                    }
                    object convertedValue = ConvertJsonValue(property.Value, propertyInfo.PropertyType);
                    propertyInfo.SetValue(target, convertedValue);
                }
                catch (Exception exception)
                {
                    // Reflection calls wrap the thrown error, so it is unwrapped to reach the real
                    // cause.
                    if (exception is TargetInvocationException)
                    {
                        exception = JsonDeserializerServices.UnwrapInvocationException((TargetInvocationException)exception);
                    }
                    throw exception;
                }
            }
            return target;
        }

        /// <summary>
        /// Follows nested TargetInvocationException wrappers down to the innermost cause; for
        /// example, a wrapper around a wrapper around an ArgumentException returns the
        /// ArgumentException.
        /// </summary>
        private static Exception UnwrapInvocationException(TargetInvocationException exception)
        {
            if (exception.InnerException is TargetInvocationException)
            {
                return UnwrapInvocationException((TargetInvocationException)exception.InnerException);
            }
            return exception.InnerException;
        }

        /// <summary>
        /// Branches are tried in order, and the first one whose JSON kind and target type match
        /// wins; a pair that no branch matches, such as a string for an int property, throws
        /// AssertError.
        /// </summary>
        private static object ConvertJsonValue(JsonElement element, Type type)
        {
            // JSON has no literal for non-finite numbers, so these three strings are read as the
            // special double values; any other string for a double matches no later branch and
            // throws.
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.String) && (type == typeof(double)))
            {
                string str = element.GetString();
                if (str == "Infinity")
                {
                    return double.PositiveInfinity;
                }
                else if (str == "-Infinity")
                {
                    return double.NegativeInfinity;
                }
                else if (str == "NaN")
                {
                    return double.NaN;
                }
            }
            // An untyped (object) target receives every JSON number as a double, so 3 becomes 3.0
            // rather than an int.
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.Number) && ((type == typeof(double)) || (type == typeof(double?)) || (type == typeof(object))))
            {
                return element.GetDouble();
            }
            // A numeric enum value is read as a 32-bit integer.
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.Number) && ((type == typeof(int)) || (type == typeof(int?)) || (_Reflect._isEnum(type))))
            {
                return element.GetInt32();
            }
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.Number) && ((type == typeof(long)) || (type == typeof(long?))))
            {
                return element.GetInt64();
            }
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.Number) && ((type == typeof(float)) || (type == typeof(float?))))
            {
                return element.GetSingle();
            }
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.Number) && ((type == typeof(decimal)) || (type == typeof(decimal?))))
            {
                return element.GetDecimal();
            }
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.String) && (_Reflect._isEnum(type)))
            {
                // Hyphens are removed and case is ignored, so "bar-chart" matches a member named
                // BarChart.
                return Enum.Parse(_Reflect._getEnumType(type), element.GetString().Replace("-", ""), true);
            }
            if ((((JsonValueKind)element.ValueKind) == JsonValueKind.String) && ((type == typeof(string)) || (type == typeof(object))))
            {
                return element.GetString();
            }
            if (((((JsonValueKind)element.ValueKind) == JsonValueKind.True) || (((JsonValueKind)element.ValueKind) == JsonValueKind.False)) && ((type == typeof(bool)) || (type == typeof(object))))
            {
                return element.GetBoolean();
            }
            // JSON null becomes null for any target type.
            if (((JsonValueKind)element.ValueKind) == JsonValueKind.Null)
            {
                return null;
            }
            // Arrays and objects assigned to an object-typed property are returned as the raw
            // JsonElement.
            if (type == typeof(object))
            {
                return element;
            }
            throw new AssertError(ErrorCode.Unreachable);
        }
    }
}
