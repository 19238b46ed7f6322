/*
 * Wraps one chart data value tagged with one of four type names ("number", "boolean", "date",
 * "string") and keeps it in a matching typed field beside the raw object. Values enter through the
 * internal object constructor, which can infer the type name, or through implicit conversions from
 * double, bool, DateTime, string and Date, and leave through implicit conversions back to those
 * types. Arithmetic, ordering and equality use the typed fields when both sides share a type name
 * and otherwise fall back to ObjectUtil helpers. The Value property lazily rebuilds the raw object
 * from whichever typed field is set.
 */
using System;
using System.Globalization;
using GrapeCity.DataVisualization.TypeScript;
using DateTime = System.DateTime;

namespace GrapeCity.DataVisualization.Options
{
    public class DataValueType
    {
        /// <summary>
        /// Raw object; the private typed constructors leave it null until Value fills it in.
        /// </summary>
        object _value;
        double? _number;
        DateTime? _date;
        bool? _boolean;
        string _string;

        /// <summary>
        /// The type name comes from the caller or from GetTypeName; an unrecognised runtime type
        /// makes GetTypeName return null, which reaches the default case and throws
        /// ArgumentException.
        /// </summary>
        internal DataValueType(object value, string type = null)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            _value = value;
            var vt = type ?? GetTypeName(value);
            switch (vt)
            {
                case "number":
                    _number = Convert.ToDouble(value);
                    break;
                case "boolean":
                    _boolean = (bool)value;
                    break;
                case "date":
                    // A Date is stored as its local DateTime; a plain DateTime is stored as is and
                    // _value is swapped for a Date wrapper, so Value yields a Date from either
                    // source.
                    var d = value as Date;
                    if (d != null)
                        _date = d.getLocalDateTime();
                    else
                    {
                        _date = (DateTime)value;
                        _value = new Date((DateTime)value);
                    }
                    break;
                case "string":
                    _string = (string)value;
                    break;
                default:
                    throw new ArgumentException();
            }
            Type = vt;
        }

        /// <summary>
        /// These private constructors set only Type and the typed field; _value stays null until
        /// Value is read.
        /// </summary>
        DataValueType(double? value)
        {
            if (!value.HasValue)
                throw new ArgumentNullException(nameof(value));
            Type = "number";
            _number = value;
        }

        DataValueType(bool? value)
        {
            if (!value.HasValue)
                throw new ArgumentNullException(nameof(value));
            Type = "boolean";
            _boolean = value;
        }

        DataValueType(DateTime? value)
        {
            if (!value.HasValue)
                throw new ArgumentNullException(nameof(value));
            Type = "date";
            _date = value;
        }

        public string Type { get; private set; }

        public object Value
        {
            get
            {
                // Fields are checked in the order number, boolean, date, string; a date is rebuilt
                // as a Date wrapper, not a DateTime.
                if (_value == null)
                {
                    if (_number.HasValue)
                        _value = _number.Value;
                    else if (_boolean.HasValue)
                        _value = _boolean.Value;
                    else if (_date.HasValue)
                        _value = new Date(_date.Value);
                    else if (_string != null)
                        _value = _string;
                }
                return _value;
            }
        }

        public static implicit operator DataValueType(double value)
        {
            return new DataValueType(value);
        }
        public static implicit operator double(DataValueType obj)
        {
            // A null object becomes NaN instead of throwing, which lets the arithmetic operators
            // turn a null operand into a NaN result.
            if (obj is null)
                return double.NaN;
            if (obj.Type == "number")
                return obj._number.Value;
            return ObjectUtil.ToDouble(obj.Value);
        }

        public static implicit operator DataValueType(double? value)
        {
            // A null nullable maps to a null reference, not to a NaN-valued instance.
            return value is null ? null : new DataValueType(value.Value);
        }

        public static implicit operator double?(DataValueType obj)
        {
            return obj is null ? null : (double?)(double)obj;
        }

        public static implicit operator int(DataValueType obj)
        {
            // Goes through the double conversion, and Convert.ToInt32 rounds half to even: 2.5
            // gives 2, 3.5 gives 4; NaN, including from a null object, throws OverflowException.
            return Convert.ToInt32((double)obj);
        }

        public static implicit operator DataValueType(string value)
        {
            return value is null ? null : new DataValueType(value, "string");
        }
        public static implicit operator string(DataValueType obj)
        {
            return obj is null ? null : obj.toString();
        }

        public static implicit operator DataValueType(bool value)
        {
            // The cast selects the private bool? constructor, which sets Type directly instead of
            // going through type inference.
            return new DataValueType((Nullable<bool>)value);
        }
        public static implicit operator DataValueType(bool? value)
        {
            return value is null ? null : new DataValueType(value);
        }
        public static implicit operator DataValueType(DateTime value)
        {
            return new DataValueType((DateTime?)value);
        }
        public static implicit operator DateTime(DataValueType obj)
        {
            // Date values return the stored DateTime; any other type is converted from Value by
            // ObjectUtil.ToDateTime.
            if (obj.Type == "date")
                return obj._date.Value;
            return ObjectUtil.ToDateTime(obj.Value);
        }

        public static implicit operator DataValueType(DateTime? value)
        {
            return value is null ? null : new DataValueType(value);
        }

        public static implicit operator DateTime? (DataValueType obj)
        {
            return obj is null ? (DateTime?)null : (DateTime)obj;
        }

        public static implicit operator DataValueType(Date value)
        {
            return value is null ? null : new DataValueType(value, "date");
        }

        public static implicit operator Date(DataValueType obj)
        {
            if (obj is null)
                return null;
            var v = obj.Value;
            // For date values the Date already held in Value is returned when present, otherwise
            // one is built from _date.
            if (obj.Type == "date")
            {
                var d = v as Date;
                return d is null ? new Date(obj._date.Value) : d;
            }
            return new Date(ObjectUtil.ToDateTime(v));
        }

        public static string operator +(DataValueType left, DataValueType right)
        {
            // Concatenates string forms, so 1 + 2 gives "12", not 3; a null side becomes a null
            // string, which concatenates as empty.
            return (string)left + (string)right;
        }

        public static DataValueType operator -(DataValueType left, DataValueType right)
        {
            var nleft = (double)left;
            var nright = (double)right;
            // A NaN on either side, including one from a null operand, short-circuits to NaN.
            if (double.IsNaN(nleft) || double.IsNaN(nright))
                return Double.NaN;
            return nleft - nright;
        }

        public static DataValueType operator *(DataValueType left, DataValueType right)
        {
            var nleft = (double)left;
            var nright = (double)right;
            if (double.IsNaN(nleft) || double.IsNaN(nright))
                return Double.NaN;
            return nleft * nright;
        }

        public static DataValueType operator /(DataValueType left, DataValueType right)
        {
            var nleft = (double)left;
            var nright = (double)right;
            if (double.IsNaN(nleft) || double.IsNaN(nright))
                return Double.NaN;
            // Division by zero follows IEEE results explicitly: 0/0 is NaN, 5/0 is positive
            // infinity, -5/0 is negative infinity.
            if (nright == 0)
            {
                if (nleft == 0)
                    return Double.NaN;
                if (nleft > 0)
                    return Double.PositiveInfinity;
                return Double.NegativeInfinity;
            }
            return nleft / nright;
        }

        public static bool operator <(DataValueType left, DataValueType right)
        {
            // Same-type values compare their typed fields; nulls or mixed types go to
            // ObjectUtil.Compare, where -1 means less.
            if (!(left is null || right is null) && left.Type == right.Type)
                switch (left.Type)
                {
                    case "number":
                        var nleft = left._number;
                        var nright = right._number;
                        // NaN on either side makes this false.
                        return nleft < nright;
                    case "boolean":
                        // For booleans only false < true holds; equal values give false.
                        var bleft = left._boolean == true;
                        var bright = right._boolean == true;
                        return bleft == false && bright == true;
                    case "date":
                        // Dates compare through Date's own operator on the Date objects in Value.
                        return (Date)left.Value < (Date)right.Value;
                    case "string":
                        // string.Compare uses culture-sensitive comparison.
                        return string.Compare(left._string, right._string) < 0;
                    default:
                        return false;
                }
            else
                return ObjectUtil.Compare(left, right) == -1;
        }

        public static bool operator >(DataValueType left, DataValueType right)
        {
            // Mirrors operator <, with ObjectUtil.Compare returning 1 for greater on the fallback
            // path.
            if (!(left is null || right is null) && left.Type == right.Type)
                switch (left.Type)
                {
                    case "number":
                        var nleft = left._number;
                        var nright = right._number;
                        return nleft > nright;
                    case "boolean":
                        var bleft = left._boolean == true;
                        var bright = right._boolean == true;
                        return bleft == true && bright == false;
                    case "date":
                        return (Date)left.Value > (Date)right.Value;
                    case "string":
                        return string.Compare(left._string, right._string) > 0;
                    default:
                        return false;
                }
            else
                return ObjectUtil.Compare(left, right) == 1;
        }
        public static bool operator ==(DataValueType left, DataValueType right)
        {
            // Delegates to the static Equals, so two nulls are equal and differing type names are
            // never equal.
            return Equals(left, right);
        }

        public static bool operator !=(DataValueType left, DataValueType right)
        {
            return !Equals(left, right);
        }
        public override bool Equals(object obj)
        {
            // Anything that is not a DataValueType falls back to reference equality, so a wrapped
            // 1.0 never equals a boxed double 1.0 here.
            if (obj is DataValueType dv)
                return Equals(this, dv);
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes the first typed field that is set, so equal numbers, strings and booleans
            // produce equal hashes.
            if (_number.HasValue)
                return _number.GetHashCode();
            else if (_date.HasValue)
                return _date.GetHashCode();
            else if (_boolean.HasValue)
                return _boolean.GetHashCode();
            else if (_string != null)
                return _string.GetHashCode();
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return toString();
        }

        public string toLowerCase()
        {
            return toString().ToLower();
        }

        public string toString()
        {
            // Doubles use the invariant culture, so 1.5 prints "1.5" under any locale; booleans
            // print lowercase "true"/"false" rather than bool.ToString's "True".
            var value = Value;
            if (value is Date date)
                return TypeScript.Extensions.toString(date);
            if (value is bool b)
                return b == true ? "true" : "false";
            if (value is double d)
                return d.ToString(CultureInfo.InvariantCulture);
            return value.ToString();
        }

        public double valueOf()
        {
            // Only numbers and dates have a numeric value; a date yields its getTime result and
            // any other type throws NotImplementedException naming the type.
            switch (Type)
            {
                case "number":
                    return _number.Value;
                case "date":
                    return ((Date)Value).getTime();
                default:
                    throw new NotImplementedException(Type);
            }
        }

        public static bool Equals(DataValueType left, DataValueType right)
        {
            if (left is null)
                return right is null;
            if (right is null || left.Type != right.Type)
                return false;
            switch (left.Type)
            {
                case "number":
                    // NaN counts as equal to NaN here, unlike IEEE comparison, so two NaN values
                    // are == while both < and > between them are false.
                    return left._number == right._number || (double.IsNaN(left._number.Value) && double.IsNaN(right._number.Value));
                case "string":
                    return left._string == right._string;
                case "boolean":
                    return left._boolean == right._boolean;
                case "date":
                    return ((Date)left.Value).Equals((Date)right.Value);
                default:
                    throw new NotSupportedException(left.Type);
            }
        }
        static string GetTypeName(object a)
        {
            // String, double, bool, DateTime and Date are matched exactly first; other numeric
            // runtime types are then accepted through ObjectUtil.IsNumeric, and anything else gets
            // null.
            System.Type t = a.GetType();
            if (t == typeof(string))
                return "string";
            else if (t == typeof(double))
                return "number";
            else if (t == typeof(bool))
                return "boolean";
            else if (t == typeof(DateTime) || t == typeof(Date))
                return "date";
            if (ObjectUtil.IsNumeric(t))
                return "number";
            else
                return null;
        }
    }
}
