/*
 * Kind tests and checked readers for JsonElement and nullable JsonElement, used when reading JSON
 * by hand. Each checked reader tests the kind first and throws RuntimeError on a mismatch. The
 * nullable overloads treat a null element as absent, giving no property or a null result.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
	internal static class _JsonElementExtension
	{
		public static bool _isBoolean(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.True || @this.ValueKind == JsonValueKind.False;
		}

		public static bool _isNumber(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.Number;
		}

		public static bool _isString(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.String;
		}

		public static bool _isUndefined(this JsonElement @this)
		{
			return false;
		}

		public static bool _isObject(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.Object;
		}

		/// <summary>
		/// True only for a boxed JsonElement of Object kind; null, a JSON null and any other value
		/// give false.
		/// </summary>
		public static bool _isObjectOrNull(object @this)
		{
			return @this is JsonElement && ((JsonElement)@this).ValueKind == JsonValueKind.Object;
		}

		public static bool _isArray(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.Array;
		}

		/// <summary>
		/// Both a missing element and a JSON null count as null.
		/// </summary>
		public static bool _isNull(this JsonElement? @this)
		{
			return @this == null || @this.Value.ValueKind == JsonValueKind.Null;
		}

		public static bool _isNull(this JsonElement @this)
		{
			return @this.ValueKind == JsonValueKind.Null;
		}

		/// <summary>
		/// True only for an object with no members; the loop stops at the first member found.
		/// </summary>
		public static bool _isEmptyObject(this JsonElement @this)
		{
			if (_isObject(@this))
			{
				foreach (var item in @this.EnumerateObject())
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public static double _getNumber(this JsonElement @this)
		{
			if (!_JsonElementExtension._isNumber(@this))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			return @this.GetDouble();
		}

		public static int _getInt(this JsonElement @this)
		{
			if (!_JsonElementExtension._isNumber(@this))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			// The double is cast, truncating toward zero: 2.9 gives 2 and -2.9 gives -2.
			return (int)@this.GetDouble();
		}

		public static string _getString(this JsonElement @this)
		{
			if (!_JsonElementExtension._isString(@this))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			return @this.GetString();
		}

		public static bool _getBoolean(this JsonElement @this)
		{
			if (!_JsonElementExtension._isBoolean(@this))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			return @this.GetBoolean();
		}

		public static GrapeCity.DataVisualization.TypeScript.Date _getDate(this JsonElement @this)
		{
			return null;
		}

		public static bool _isDate(this JsonElement @this)
		{
			return false;
		}

		public static List<JsonElement> _getArray(this JsonElement @this)
		{
			if (!_JsonElementExtension._isArray(@this))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			// Capacity is set from the array length, and elements keep their order.
			var result = new List<JsonElement>(@this.GetArrayLength());
			foreach (var item in @this.EnumerateArray())
			{
				TypeScript.ArrayExtension.push(result, item);
			}
			return result;
		}

		public static JsonElement _getProperty(this JsonElement @this, string name)
		{
			// Checked first so that a non-object or a missing name raises RuntimeError rather than
			// the library's own exceptions.
			if (!_JsonElementExtension._hasProperty(@this, name))
			{
				throw new RuntimeError(ErrorCode._functionCalledWithABadValue, new object[] { });
			}
			return @this.GetProperty(name);
		}

		public static JsonElement? _getProperty(this JsonElement? @this, string name)
		{
			// A null element stays null; a non-null one must have the property or RuntimeError is
			// thrown.
			return @this == null ? (JsonElement?)null : _JsonElementExtension._getProperty(@this.Value, name);
		}

		public static bool _hasProperty(this JsonElement @this, string name)
		{
			// TryGetProperty throws on non-objects, so other kinds answer false here instead.
			if (!_isObject(@this))
			{
				return false;
			}
			JsonElement element;
			return @this.TryGetProperty(name, out element);
		}

		public static bool _hasProperty(this JsonElement? @this, string name)
		{
			if (@this == null)
			{
				return false;
			}
			return _JsonElementExtension._hasProperty(@this.Value, name);
		}
	}
}
