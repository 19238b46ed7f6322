/*
 * Fills an existing object from a JSON object by reflection: each JSON member is matched by exact
 * name to a public writable property of the object's runtime type, then converted by a converter
 * named in the property's attributes or by the built-in kind-to-type mapping in _getBasicValue.
 * One context is shared by all members, and a converter asks to skip a member through its
 * _isIgnored flag, which is cleared before each conversion.
 */
using System;
using System.Reflection;
using System.Text.Json;
using System.Linq;
using static GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
	internal partial class _JsonDeserializer
	{
		/// <summary>
		/// JSON反序列化
		/// </summary>
		public static T _deserializeObject<T>(
			T result,
			JsonElement? @this,
			IJsonDeserializerContext context = null)
		{
			// A null target, a missing element or a non-object element returns the target
			// untouched, so callers can pass optional JSON.
			return result == null || @this == null || @this.Value.ValueKind != JsonValueKind.Object ? result : _JsonDeserializer._deserializeObject(@this.Value, result, context);
		}

		private static T _deserializeObject<T>(JsonElement @this,
			T result,
			IJsonDeserializerContext context = null)
		{
			context = context == null ? new _JsonDeserializerContext(default(bool?)) : context;
			foreach (var member in @this.EnumerateObject())
			{
				try
				{
					var property = result.GetType().GetProperty(member.Name);
					// JSON members with no public property of that name, or with a read-only one,
					// are dropped without error.
					if (property == null || !property.CanWrite)
					{
						continue;
					}
					context._isIgnored = false;
					if (property.GetCustomAttributes(typeof(GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute)).Count() > 0)
					{
						var _propertyConverter = _JsonDeserializer._getPropertyConverter(property, member.Value, context);
						if (_propertyConverter != null)
						{
							context._isIgnored = false;
							// _fromJson is looked up by name and called with the raw element and
							// the shared context; if the converter sets _isIgnored, the property
							// keeps its current value.
							var propertyValue = _propertyConverter.GetType().GetMethod("_fromJson").Invoke(_propertyConverter, new object[] { member.Value, context });
							if (context._isIgnored == true)
							{
								continue;
							}
							context._isIgnored = false;
							propertyValue = _Convert._toNumberOrNull(propertyValue, property.PropertyType);
							property.SetValue(result, propertyValue);
						}
						else
						{
							var propertyValue = _JsonDeserializer._getBasicValue(member.Value, property.PropertyType);
							property.SetValue(result, propertyValue);
						}
						continue;
					}
					var _propertyValue = _JsonDeserializer._getBasicValue(member.Value, property.PropertyType);
					property.SetValue(result, _propertyValue);
				}
				catch (Exception ex)
				{
					System.Reflection.TargetInvocationException targetInvocationError = ex as System.Reflection.TargetInvocationException;
					if (targetInvocationError != null)
					{
						// Reflection wraps errors thrown inside SetValue, Invoke or a converter,
						// so the innermost cause is thrown instead.
						ex = _JsonDeserializer.getRealError(targetInvocationError);
					}
					throw ex;
				}
			}
			return result;
		}

		private static System.Exception getRealError(System.Reflection.TargetInvocationException targetInvocationError)
		{
			// Nested wrappers are peeled recursively: a TargetInvocationException around another
			// one around an ArgumentException yields the ArgumentException.
			System.Reflection.TargetInvocationException innerTargetInovcationError = targetInvocationError.InnerException as System.Reflection.TargetInvocationException;
			if (innerTargetInovcationError != null)
			{
				return _JsonDeserializer.getRealError(innerTargetInovcationError);
			}
			return targetInvocationError.InnerException;
		}

		/// <summary>
		/// Builds the converters that the property's converter attributes name, in their order, and
		/// returns the first one that can convert the value; null when none can.
		/// </summary>
		internal static object _getPropertyConverter(PropertyInfo property, JsonElement value, IJsonDeserializerContext context)
		{
			foreach (_JsonDeserializerConverterAttribute attribute in property.GetCustomAttributes(typeof(_JsonDeserializerConverterAttribute)))
			{
				var converter = _JsonDeserializer._createConverter(attribute.ConverterType, attribute.ConverterArguments);
				var canConvert = converter.GetType().GetMethod("_canConvert");
				// A converter without a public _canConvert method is taken as accepting any value.
				if (canConvert == null || (bool)canConvert.Invoke(converter, new object[] { value, context }))
				{
					return converter;
				}
			}
			return null;
		}

		/// <summary>
		/// The attribute's arguments are the converter's constructor arguments; parameters left out
		/// take their default values.
		/// </summary>
		private static object _createConverter(System.Type converterType, object[] arguments)
		{
			foreach (var constructor in converterType.GetConstructors())
			{
				var parameters = constructor.GetParameters();
				// A constructor fits when the arguments cover its leading parameters and every
				// remaining one has a default: for (string a, int b = 3) and the argument "x" it
				// is invoked with ("x", 3). Argument types are not compared, so a mismatch throws
				// from Invoke.
				if (parameters.Length < arguments.Length || parameters.Skip(arguments.Length).Any(a => !a.HasDefaultValue))
				{
					continue;
				}
				var values = arguments.Concat(parameters.Skip(arguments.Length).Select(a => a.DefaultValue)).ToArray();
				return constructor.Invoke(values);
			}
			return Activator.CreateInstance(converterType, arguments);
		}

		private static object _getBasicValue(JsonElement jsonInputValue, System.Type type)
		{
			if (jsonInputValue.ValueKind == JsonValueKind.String)
			{
				if (type == typeof(double))
				{
					var value = jsonInputValue.GetString();
					if (value == "")
					{
						return Double.NaN;
					}
					else if (value == "")
					{
						return Double.NegativeInfinity;
					}
					else if (value == "")
					{
						return Double.PositiveInfinity;
					}
				}
			}
			// Numbers are read by target type, so an object-typed property gets a double, 3.0 for
			// 3; the Get calls throw when the number doesn't fit, as with 2.5 for an int.
			if (jsonInputValue.ValueKind == JsonValueKind.Number)
			{
				if (type == typeof(double) || type == typeof(double?) || type == typeof(object))
				{
					return jsonInputValue.GetDouble();
				}
				if (type == typeof(int) || type == typeof(int?) || _Reflect._isEnum(type))
				{
					return jsonInputValue.GetInt32();
				}
				if (type == typeof(Int64) || type == typeof(Int64?))
				{
					return jsonInputValue.GetInt64();
				}
				if (type == typeof(float) || type == typeof(float?))
				{
					return jsonInputValue.GetSingle();
				}
				if (type == typeof(Decimal) || type == typeof(Decimal?))
				{
					return jsonInputValue.GetDecimal();
				}
			}
			if (jsonInputValue.ValueKind == JsonValueKind.String)
			{
				if (_Reflect._isEnum(type))
				{
					// Enum names are matched ignoring case after hyphens are removed, so
					// "line-chart" matches a member named LineChart; an unknown name makes
					// Enum.Parse throw.
					return System.Enum.Parse(_Reflect._getEnumType(type), jsonInputValue.GetString().Replace("-", ""), true);
				}
				if (type == typeof(string) || type == typeof(object))
				{
					return jsonInputValue.GetString();
				}
			}
			if (jsonInputValue.ValueKind == JsonValueKind.True || jsonInputValue.ValueKind == JsonValueKind.False)
			{
				if (type == typeof(bool) || type == typeof(object))
				{
					return jsonInputValue.GetBoolean();
				}
			}
			if (jsonInputValue.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			// Arrays, objects and other unmatched kinds reach an object-typed property as the raw
			// JsonElement; every other unmatched pairing throws AssertError.
			if (type == typeof(object))
			{
				return jsonInputValue;
			}
			throw new AssertError(ErrorCode._functionCalledWithABadValue, new object[] { });
		}
	}
}
