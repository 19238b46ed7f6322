using System;
using System.Globalization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Brings a value read from JSON to the type of the option property it is set on.
    /// </summary>
    public static class _Convert
    {
        /// <summary>
        /// A number becomes the property's numeric or enum type, and a list the property's list
        /// type; null and any other value pass unchanged.
        /// </summary>
        public static object _toNumberOrNull(object value, Type type)
        {
            if (value == null || type == null)
            {
                return value;
            }
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (!target.IsInstanceOfType(value) && value is System.Collections.IList items && target.IsGenericType && target.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(target);
                foreach (var item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            if (target.IsInstanceOfType(value) || !(value is double || value is int || value is long || value is float || value is decimal))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (target == typeof(double) || target == typeof(int) || target == typeof(long) || target == typeof(float) || target == typeof(decimal))
            {
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
