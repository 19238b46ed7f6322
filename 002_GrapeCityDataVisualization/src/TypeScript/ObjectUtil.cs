using GrapeCity.DataVisualization.Options;
using System;
using System.Globalization;

namespace GrapeCity.DataVisualization.TypeScript
{
    public class ObjectUtil
    {
        /// <summary>
        /// Matches only the exact built-in integer and floating-point types, so char, enums and
        /// every other type count as non-numbers.
        /// </summary>
        internal static bool IsNumeric(Type type)
        {
            return
                type == typeof(double) ||
                type == typeof(int) ||
                type == typeof(float) ||
                type == typeof(decimal) ||
                type == typeof(long) ||
                type == typeof(short) ||
                type == typeof(sbyte) ||
                type == typeof(ulong) ||
                type == typeof(uint) ||
                type == typeof(ushort) ||
                type == typeof(byte);
        }

        /// <summary>
        /// Null is never numeric, and a boxed nullable arrives here either as its underlying type
        /// or as null.
        /// </summary>
        internal static bool IsNumberValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            return IsNumeric(value.GetType());
        }

        internal static bool IsStringValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            return value.GetType() == typeof(string);
        }

        internal static bool IsBooleanValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            return value.GetType() == typeof(bool);
        }

        internal static bool IsDateValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            return value.GetType() == typeof(DateTime);
        }

        /// <summary>
        /// For a DataValueType the declared Type string decides, whatever its Value holds; raw
        /// values fall through to the exact-type check.
        /// </summary>
        public static bool IsNumber(object obj)
        {
            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                return dataValue.Type == "number";
            }

            return IsNumberValue(obj);
        }

        public static bool IsString(object obj)
        {
            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                return dataValue.Type == "string";
            }

            return IsStringValue(obj);
        }

        public static bool IsBoolean(object obj)
        {
            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                return dataValue.Type == "boolean";
            }

            return IsBooleanValue(obj);
        }

        /// <summary>
        /// Besides a DataValueType marked "date" and a raw DateTime, a Date wrapper also counts
        /// here, which IsDateValue alone would reject.
        /// </summary>
        public static bool IsDate(object obj)
        {
            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                return dataValue.Type == "date";
            }

            if (obj is Date)
            {
                return true;
            }

            return IsDateValue(obj);
        }

        /// <summary>
        /// Follows script number coercion on the unwrapped value: null gives 0, numbers widen to
        /// double, strings go through Functions.TryParse and give NaN on failure, true and false
        /// give 1 and 0, a DateTime gives the Date's valueOf, and anything else gives NaN.
        /// </summary>
        public static double ToDouble(object obj)
        {
            object value = GetValue(obj);

            if (value == null)
            {
                return 0;
            }

            if (IsNumberValue(value))
            {
                return Convert.ToDouble(value);
            }

            if (IsStringValue(value))
            {
                double result;
                if (Functions.TryParse(Convert.ToString(value), out result))
                {
                    return result;
                }
                else
                {
                    return double.NaN;
                }
            }

            if (IsBooleanValue(value))
            {
                return Convert.ToBoolean(value) == true ? 1 : 0;
            }

            if (IsDateValue(value))
            {
                return new Date(Convert.ToDateTime(value), (TimeZoneInfo)null).valueOf();
            }

            return double.NaN;
        }

        public static int ToInt32(object obj)
        {
            return Convert.ToInt32(ToDouble(obj));
        }

        /// <summary>
        /// Unlike the other conversions this does not call GetValue, so a DataValueType and a Date
        /// produce their own string forms.
        /// </summary>
        public static string ToString(object obj)
        {
            if (obj == null)
            {
                return "";
            }

            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                return dataValue.toString();
            }

            if (obj is Date dt)
            {
                return Extensions.toString(dt);
            }

            // Booleans are written in lower case, as script does, not as the "True" or "False"
            // Convert.ToString would give.
            if (obj is bool boolean)
            {
                if (boolean)
                {
                    return "true";
                }
                return "false";
            }


            // Doubles use the invariant culture so 1.5 always prints as "1.5"; float, decimal and
            // other types go through Convert.ToString below and follow the current culture.
            if(obj is double doubleValue)
            {
                return doubleValue.ToString(CultureInfo.InvariantCulture);
            }

            return Convert.ToString(obj);
        }

        /// <summary>
        /// Follows script truthiness: null, zero, NaN and the empty string are false, booleans keep
        /// their value, and any other value, including a DateTime, is true.
        /// </summary>
        public static bool ToBoolean(object obj)
        {
            object value = GetValue(obj);

            if (value == null)
            {
                return false;
            }

            if (IsBooleanValue(value))
            {
                return Convert.ToBoolean(value);
            }

            if (IsNumberValue(value))
            {
                double number = Convert.ToDouble(value);

                if (number == 0)
                {
                    return false;
                }

                return double.IsNaN(number) == false;
            }

            if (IsStringValue(value))
            {
                return string.IsNullOrEmpty(Convert.ToString(value)) == false;
            }

            return true;
        }

        /// <summary>
        /// A Date is returned as is; any other input is unwrapped, and only a DateTime is wrapped
        /// in a new Date, everything else giving null.
        /// </summary>
        public static Date ToDate(object obj)
        {
            if (obj is Date dt)
            {
                return dt;
            }

            object value = GetValue(obj);

            if (IsDateValue(value))
            {
                return new Date(Convert.ToDateTime(value), (TimeZoneInfo)null);
            }

            return null;
        }

        /// <summary>
        /// C# DateTime
        /// </summary>
        public static DateTime ToDateTime(object obj)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null, parses strings with the
            // current culture and throws InvalidCastException for values such as numbers or
            // booleans.
            return Convert.ToDateTime(GetValue(obj));
        }

        /// <summary>
        /// Orders two values after unwrapping them, giving negative, zero or positive as usual, and
        /// 7 when they cannot be ordered against each other, such as a string against null, a
        /// number against an unparsable string, or unequal values of unrelated types.
        /// </summary>
        public static int Compare(object x, object y)
        {
            x = GetValue(x);
            y = GetValue(y);

            // This is a reference test on the boxed values, so it catches the same instance or two
            // nulls; equal numbers in separate boxes are handled further down.
            if (x == y)
            {
                return 0;
            }

            bool xIsString = IsStringValue(x);
            bool yIsString = IsStringValue(y);

            if (xIsString && yIsString)
            {
                // String here resolves to this namespace's String class, whose Compare is ordinal,
                // so "B" sorts before "a".
                return String.Compare(ToString(x), ToString(y));
            }

            if (x == null && y == null)
            {
                return 0;
            }

            if (xIsString && y == null ||
                x == null && yIsString)
            {
                return 7;
            }

            // Booleans and dates become numbers before the type checks so they can be ordered
            // against numbers; for example, Compare(true, 5) turns true into the int 1 and returns
            // 1.CompareTo(5), which is negative.
            if (IsBooleanValue(x))
            {
                x = Convert.ToBoolean(x) == true ? 1 : 0;
            }

            if (IsBooleanValue(y))
            {
                y = Convert.ToBoolean(y) == true ? 1 : 0;
            }

            if (IsDateValue(x))
            {
                x = new Date(Convert.ToDateTime(x), (TimeZoneInfo)null).valueOf();
            }

            if (IsDateValue(y))
            {
                y = new Date(Convert.ToDateTime(y), (TimeZoneInfo)null).valueOf();
            }

            var typeOfX = x?.GetType();
            var typeOfY = y?.GetType();

            // Values of the same type, or where one type is assignable from the other, use
            // IComparable directly; the second branch negates y's result so the sign stays
            // relative to x.
            if (x is IComparable)
            {
                if (typeOfX == typeOfY || typeOfX.IsAssignableFrom(typeOfY))
                {
                    return (((IComparable)x)).CompareTo(y);
                }
            }

            if (y is IComparable)
            {
                if (typeOfY == typeOfX || typeOfY.IsAssignableFrom(typeOfX))
                {
                    return -(((IComparable)y)).CompareTo(x);
                }
            }

            // Mixed numeric types reach this point because int and double, for example, are
            // unrelated types: Compare(3, 2.5) converts both to double and returns 1.
            bool xIsNumber = IsNumberValue(x);
            bool yIsNumber = IsNumberValue(y);

            if (xIsNumber || yIsNumber)
            {
                x = x == null ? 0 : x;
                y = y == null ? 0 : y;

                if (xIsNumber && yIsNumber)
                {
                    double dvx = Convert.ToDouble(x);
                    double dvy = Convert.ToDouble(y);

                    if (dvx == dvy)
                    {
                        return 0;
                    }

                    if (dvx > dvy)
                    {
                        return 1;
                    }
                    return -1;
                }

                // A number against a string is compared numerically only if Functions.TryParse
                // accepts the string; otherwise the result falls through to 7.
                if (xIsNumber && IsString(y))
                {
                    double dy;
                    if (Functions.TryParse(ToString(y), out dy))
                    {
                        double dx = Convert.ToDouble(x);

                        if (dx == dy)
                        {
                            return 0;
                        }

                        if (dx > dy)
                        {
                            return 1;
                        }
                        return -1;
                    }
                }

                if (yIsNumber && IsString(x))
                {
                    double dx;
                    if (Functions.TryParse(ToString(x), out dx))
                    {
                        double dy = Convert.ToDouble(y);

                        if (dx == dy)
                        {
                            return 0;
                        }

                        if (dx > dy)
                        {
                            return 1;
                        }
                        return -1;
                    }
                }

                return 7;
            }

            // Remaining non-numeric values of unrelated types count as equal only when
            // object.Equals says so.
            if (object.Equals(x, y) == false)
            {
                return 7;
            }

            return 0;
        }

        /// <summary>
        /// The DataValueType step runs first so that a wrapped Date is unwrapped again by the next
        /// step.
        /// </summary>
        public static object GetValue(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj is GrapeCity.DataVisualization.Options.DataValueType dataValue)
            {
                obj = dataValue.Value;
            }

            if (obj is Date dt)
            {
                obj = dt.getLocalDateTime();
            }

            return obj;
        }
    }
}
