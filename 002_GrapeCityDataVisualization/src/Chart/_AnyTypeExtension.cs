using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnyTypeExtension
    {
        public static bool _isObject(object value)
        {
            if (value is DataValueType)
            {
                return false;
            }

            if (value == null)
            {
                return false;
            }

            // Anything that is not null, not a DataValueType and not of a primitive type counts as
            // an object, so strings and boxed decimals do count.
            return (value.GetType().IsPrimitive ? 1 : 0) == (false ? 1 : 0);
        }

        public static bool _and(object left, object right)
        {
            // The caller has already evaluated both arguments; only the second ToBoolean call is
            // skipped when the left side is false.
            if (ObjectUtil.ToBoolean(left))
            {
                return ObjectUtil.ToBoolean(right);
            }

            return false;
        }

        public static bool _or(object left, object right)
        {
            if (!ObjectUtil.ToBoolean(left))
            {
                return ObjectUtil.ToBoolean(right);
            }

            return true;
        }

        public static bool _equal(object left, object right)
        {
            return ObjectUtil.Compare(left, right) == 0;
        }

        public static bool _notEqual(object left, object right)
        {
            return (_equal(left, right) ? 1 : 0) == (false ? 1 : 0);
        }

        public static bool _greaterThan(object left, object right)
        {
            return ObjectUtil.ToDouble(left) > ObjectUtil.ToDouble(right);
        }

        public static bool _greaterThanOrEqual(object left, object right)
        {
            // The double negation leaves a plain >= test, so a NaN on either side yields false.
            return (!(ObjectUtil.ToDouble(left) >= ObjectUtil.ToDouble(right)) ? 1 : 0) == (false ? 1 : 0);
        }

        public static bool _lessThan(object left, object right)
        {
            return ObjectUtil.ToDouble(left) < ObjectUtil.ToDouble(right);
        }

        public static bool _lessThanOrEqual(object left, object right)
        {
            return (!(ObjectUtil.ToDouble(left) <= ObjectUtil.ToDouble(right)) ? 1 : 0) == (false ? 1 : 0);
        }

        public static object _add(object left, object right)
        {
            // If either side is a string, the result is text, so a string plus a number is joined
            // rather than summed.
            if ((!ObjectUtil.IsString(left) ? 0 : 1) != 0 || ObjectUtil.IsString(right))
            {
                return ObjectUtil.ToString(left) + ObjectUtil.ToString(right);
            }

            return ObjectUtil.ToDouble(left) + ObjectUtil.ToDouble(right);
        }

        public static double _subtract(object left, object right)
        {
            return ObjectUtil.ToDouble(left) - ObjectUtil.ToDouble(right);
        }

        public static double _multiply(object left, object right)
        {
            return ObjectUtil.ToDouble(left) * ObjectUtil.ToDouble(right);
        }

        public static double _divide(object left, object right)
        {
            // This is IEEE division: a zero divisor gives infinity, or NaN when the dividend is
            // also zero, rather than throwing.
            return ObjectUtil.ToDouble(left) / ObjectUtil.ToDouble(right);
        }

        public static double _modulo(object left, object right)
        {
            // A zero divisor yields NaN instead of an exception.
            return ObjectUtil.ToDouble(left) % ObjectUtil.ToDouble(right);
        }

        public static bool _not(object value)
        {
            return (ObjectUtil.ToBoolean(value) ? 1 : 0) == (false ? 1 : 0);
        }

        public static double _negative(object value)
        {
            return -ObjectUtil.ToDouble(value);
        }

        public static double _positive(object value)
        {
            return ObjectUtil.ToDouble(value);
        }
    }
}
