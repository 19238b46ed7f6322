/*
 * Converts and compares loosely typed values by first unwrapping them through GetValue, so a
 * DataValueType yields its Value and a Date yields its local DateTime. The To* conversions and
 * Compare then branch only on plain CLR values. The public Is* checks read the DataValueType Type
 * tag first and fall back to the runtime-type tests in the _Is* helpers.
 */
namespace GrapeCity.DataVisualization.TypeScript {
	using GrapeCity.DataVisualization.Chart;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Support;

	using System;

	/// <summary />
	public class ObjectUtil {
		/// <summary>
		/// Matches exact types only, so char, enums and a null type count as not a number.
		/// </summary>
		internal static bool _IsNumber(Type type) => type == typeof(double) || type == typeof(int) || type == typeof(float) ||
			type == typeof(decimal) || type == typeof(long) || type == typeof(short) || type == typeof(sbyte) ||
			type == typeof(ulong) || type == typeof(uint) || type == typeof(ushort) || type == typeof(byte);
		internal static bool _IsNumber(object value) => ObjectUtil._IsNumber(value?.GetType());
		internal static bool _IsString(object value) => value?.GetType() == typeof(string);
		internal static bool _IsBoolean(object value) => value?.GetType() == typeof(bool);
		internal static bool _IsDate(object value) => value?.GetType() == typeof(DateTime);
		/// <summary />
		public static bool IsNumber(object obj) {
			if (obj is DataValueType d)
				return d.Type == "number";
			return _IsNumber(obj);
		}
		/// <summary />
		public static bool IsString(object obj) {
			if (obj is DataValueType d)
				return d.Type == "string";
			return _IsString(obj);
		}
		/// <summary />
		public static bool IsBoolean(object obj) {
			if (obj is DataValueType d)
				return d.Type == "boolean";
			return _IsBoolean(obj);
		}
		/// <summary />
		public static bool IsDate(object obj) {
			if (obj is DataValueType d)
				return d.Type == "date";
			if (obj is Date)
				return true;
			return _IsDate(obj);
		}

		/// <summary />
		public static double ToDouble(object obj) {
			// Unwrapping first means a wrapped Date arrives here as a DateTime and takes the
			// _IsDate branch. Null gives 0, a bool gives 1 or 0, and an unparsable string or any
			// unlisted type gives NaN.
			var v = GetValue(obj);
			if (v == null)
				return 0;
			if (_IsNumber(v))
				return Convert.ToDouble(v);
			if (_IsString(v))
				return Functions.TryParse(Convert.ToString(v), out var x) ? x : double.NaN;
			if (_IsBoolean(v))
				return Convert.ToBoolean(v) ? 1 : 0;
			if (_IsDate(v))
				return new Date(Convert.ToDateTime(v)).valueOf();
			return double.NaN;
		}

		/// <summary />
		public static int ToInt32(object obj) => Convert.ToInt32(ObjectUtil.ToDouble(obj));

		/// <summary />
		public static string ToString(object obj) {
			if (obj == null)
				return "";
			if (obj is DataValueType d)
				return d.toString();
			if (obj is Date date)
				return Extensions.toString(date);
			if (obj is bool b)
				return b ? "true" : "false";
			// Only double is forced to the invariant culture; other numeric types go through
			// Convert.ToString below, which uses the current culture.
			if (obj is double num)
				return num.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return Convert.ToString(obj);
		}

		/// <summary />
		public static bool ToBoolean(object obj) {
			var v = GetValue(obj);
			if (v == null)
				return false;
			if (_IsBoolean(v))
				return Convert.ToBoolean(v);
			// A number is true unless it is 0 or NaN, a string is true unless empty, and any other
			// non-null object is true.
			if (_IsNumber(v)) {
				var n = Convert.ToDouble(v);
				return n != 0 && !double.IsNaN(n);
			}
			if (_IsString(v))
				return !string.IsNullOrEmpty(Convert.ToString(v));
			return true;
		}

		/// <summary />
		public static Date ToDate(object obj) {
			if (obj is Date)
				return (Date)obj;
			var v = GetValue(obj);
			if (_IsDate(v))
				return new Date(Convert.ToDateTime(v));
			return null;
		}
		/// <summary />
		public static DateTime ToDateTime(object obj) => Convert.ToDateTime(GetValue(obj));

		/// <summary />
		public static int Compare(object x, object y) {
			x = GetValue(x);
			y = GetValue(y);
			// On boxed values this is reference equality, so it catches two nulls or the same
			// instance, while equal numbers in separate boxes go on to the later checks.
			if (x == y)
				return 0;
			bool isStringX = ObjectUtil._IsString(x), isStringY = ObjectUtil._IsString(y),
				isNullX = x == null, isNullY = y == null;
			if (isStringX && isStringY)
				return String._compare(ToString(x), ToString(y));
			if (isNullX && isNullY)
				return 0;
			// A string against null gives 1 whichever side is null.
			if (isStringX && isNullY || isNullX && isStringY)
				return 1;

			// Booleans become 1 or 0 and DateTimes become the Date's numeric value, so they order
			// as numbers against each other and against numbers.
			if (_IsBoolean(x))
				x = Convert.ToBoolean(x) ? 1 : 0;
			if (_IsBoolean(y))
				y = Convert.ToBoolean(y) ? 1 : 0;
			if (_IsDate(x))
				x = new Date(Convert.ToDateTime(x)).valueOf();
			if (_IsDate(y))
				y = new Date(Convert.ToDateTime(y)).valueOf();
			var typeX = x?.GetType();
			var typeY = y?.GetType();
			// Two values of the same type, such as two ints, use that type's own CompareTo. The
			// second check negates y's result so the sign stays relative to x.
			if (x is IComparable && (typeX == typeY || typeX.IsAssignableFrom(typeY)))
				return ((IComparable)x).CompareTo(y);
			if (y is IComparable && (typeY == typeX || typeY.IsAssignableFrom(typeX)))
				return -((IComparable)y).CompareTo(x);
			// Mixed numeric types end up here. For Compare(1, 2.5), int and double differ, so both
			// become doubles and 1.0 < 2.5 gives -1.
			bool isNumberX = ObjectUtil._IsNumber(x), isNumberY = ObjectUtil._IsNumber(y);
			var isNumberXY = isNumberX || isNumberY;
			if (isNumberXY) {
				x = x ?? 0;
				y = y ?? 0;
				if (isNumberX && isNumberY) {
					double v1 = Convert.ToDouble(x), v2 = Convert.ToDouble(y);
					return v1 == v2 ? 0 : v1 > v2 ? 1 : -1;
				} else if (isNumberX) {
					// A number against a string compares numerically only when the string parses.
					// The null-to-0 substitution above leaves isNumberX and isNumberY unchanged,
					// so a number against null falls through to 1.
					if (IsString(y) && Functions.TryParse(ToString(y), out var vNum)) {
						double v1 = Convert.ToDouble(x);
						return v1 == vNum ? 0 : v1 > vNum ? 1 : -1;
					}
				} else if (isNumberY) {
					if (IsString(x) && Functions.TryParse(ToString(x), out var vNum)) {
						double v2 = Convert.ToDouble(y);
						return vNum == v2 ? 0 : vNum > v2 ? 1 : -1;
					}
				}
				return 1;
			}
			// Any remaining unequal values, such as objects of unrelated types, give 1 rather than
			// an ordering.
			return object.Equals(x, y) ? 0 : 1;
		}

		/// <summary />
		public static object GetValue(object obj) {
			if (obj == null)
				return null;
			if (obj is DataValueType d)
				obj = d.Value;
			if (obj is Date d2)
				obj = d2.getLocalDateTime();
			return obj;
		}
	}
}
