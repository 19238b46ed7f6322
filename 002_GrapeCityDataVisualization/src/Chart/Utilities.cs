/*
 * Serializes chart values to JSON text and converts loosely typed values for the chart code.
 * _JsonWriter buffers Utf8JsonWriter output in a memory stream. Callers open and close arrays and
 * objects, write names and values in JSON order, read the text with ToString, and then dispose.
 * _AnyTypeUtility maps null to null and otherwise defers to the strict _Utility converters, which
 * throw RuntimeError on null or mismatched input. _Utility also holds stateless numeric helpers
 * (angle conversion, rounding, clamping, minimum and maximum) and thin wrappers over
 * _NativeExtension for type tests, property access and formatting.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _JsonWriter : IJsonWriter
  {
    private System.IO.MemoryStream _stream;

    private Utf8JsonWriter _writer;

    public _JsonWriter()
    {
      this._stream = new System.IO.MemoryStream();
      JsonWriterOptions jsonWriterOptions = new JsonWriterOptions();
      // Relaxed escaping leaves non-ASCII letters and HTML-sensitive characters such as < and &
      // unescaped, so the output text keeps them as written.
      jsonWriterOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
      var options = jsonWriterOptions;
      this._writer = new Utf8JsonWriter(this._stream, options);
    }

    public void _writeName(string? name)
    {
      // The name must come right after a start-object call or after a completed value inside an
      // object. The null-forgiving operator passes a null name straight to Utf8JsonWriter.
      this._writer.WritePropertyName(name!);
    }

    public void _writeValue(object? value)
    {
      if (value == null)
      {
        this._writer.WriteNullValue();
      }
      else if (value.GetType().IsEnum)
      {
        // An enum is written as the text from its ToString, so a member named Left becomes the
        // JSON string "Left" rather than its underlying number.
        this._writer.WriteStringValue(value.ToString());
      }
      else if (value is bool)
      {
        this._writer.WriteBooleanValue((bool)value);
      }
      else if (value is string)
      {
        this._writer.WriteStringValue((string)value);
      }
      else if (value is char)
      {
        var char1 = (char)value;
        this._writer.WriteStringValue(char1.ToString());
      }
      else if (value is double)
      {
        var value2 = (double)value;
        // JSON has no literal for NaN or the infinities, so these raise RuntimeError carrying the
        // offending value instead of producing invalid text.
        if (double.IsNaN(value2) || double.IsInfinity(value2)) throw new RuntimeError(ErrorCode._Common_CannotConvertNumberToJson, new[] { (object?)value2 });
        this._writer.WriteNumberValue((double)value);
      }
      else if (value is int || value is short || value is sbyte)
      {
        // Smaller signed integers are widened to int, and long keeps its own overload. The
        // unsigned kinds are handled further down in the same way.
        this._writer.WriteNumberValue(Convert.ToInt32(value));
      }
      else if (value is long)
      {
        this._writer.WriteNumberValue((long)value);
      }
      else if (value is JsonElement)
      {
        var value2 = (JsonElement)value;
        // A JsonElement is copied into the output as already-formed JSON, whatever kind of value
        // it holds.
        value2.WriteTo(this._writer);
      }
      else if (value is GrapeCity.DataVisualization.Options.DataValueType)
      {
        // The inner Value is unwrapped and sent back through this same dispatch, so a null or
        // nested value follows the same rules.
        _writeValue(((GrapeCity.DataVisualization.Options.DataValueType)value).Value);
      }
      else if (value is DateTime)
      {
        var value2 = (DateTime)value;
        // The K specifier appends Z for UTC values, an offset such as +08:00 for local ones, and
        // nothing when the kind is unspecified. Milliseconds are kept to three digits.
        this._writer.WriteStringValue(value2.ToString("yyyy-MM-ddTHH:mm:ss.fffK"));
      }
      else if (value is GrapeCity.DataVisualization.TypeScript.Date)
      {
        var value2 = (GrapeCity.DataVisualization.TypeScript.Date)value;
        this._writer.WriteStringValue(value2.ToString("yyyy-MM-ddTHH:mm:ss.fffK"));
      }
      else if (value is uint || value is ushort || value is byte)
      {
        this._writer.WriteNumberValue(Convert.ToUInt32(value));
      }
      else if (value is ulong)
      {
        this._writer.WriteNumberValue((ulong)value);
      }
      else if (value is float)
      {
        this._writer.WriteNumberValue((float)value);
      }
      else if (value is decimal)
      {
        this._writer.WriteNumberValue((decimal)value);
      }
      else
      {
        // Any other type, including arrays and plain objects, raises RuntimeError. Callers must
        // break composite values into start and end calls themselves.
        throw new RuntimeError(ErrorCode._Common_UnknownValueType, Array.Empty<object>());
      }
    }

    public void _writeStartArray()
    {
      this._writer.WriteStartArray();
    }

    public void _writeEndArray()
    {
      this._writer.WriteEndArray();
    }

    public void _writeStartObject()
    {
      this._writer.WriteStartObject();
    }

    public void _writeEndObject()
    {
      this._writer.WriteEndObject();
    }

    public void dispose()
    {
      Dispose();
    }

    public void Dispose()
    {
      // Each field is nulled after disposal, so a second call does nothing and ToString can detect
      // the disposed state.
      if (this._writer != null)
      {
        this._writer.Dispose();
        this._writer = null!;
      }

      if (this._stream != null)
      {
        this._stream.Dispose();
        this._stream = null!;
      }
    }

    public override string ToString()
    {
      // Flush pushes pending bytes into the stream first. ToArray copies the whole buffer, so
      // ToString works mid-write and can be called again later. After Dispose, the type name from
      // object.ToString is returned instead.
      if (this._stream != null && this._writer != null)
      {
        this._writer.Flush();
        return Encoding.UTF8.GetString(this._stream.ToArray());
      }
      else
      {
        return base.ToString();
      }
    }
  }

  public class _AnyTypeUtility
  {
    /// <summary>
    /// These lenient front ends turn null into null. A non-null value of the wrong kind still
    /// throws from the _Utility converter.
    /// </summary>
    public static double? _toNumberOrNull(object? value)
    {
      if (value != null)
        return new double?(_Utility._anyObjectToNumber(value!));
      else
        return new double?();
    }

    public static string? _toStringOrNull(object? value)
    {
      if (value != null)
        return _Utility._anyObjectToString(value!);
      else
        return (string?)null;
    }

    public static GrapeCity.DataVisualization.TypeScript.Date? _toDateOrNull(
      object? value)
    {
      if (value != null)
        return _Utility._anyObjectToDate(value!);
      else
        return (GrapeCity.DataVisualization.TypeScript.Date)null;
    }
  }

  public class _Utility
  {
    /// <summary>
    /// This is a full circle in radians, about 6.2832.
    /// </summary>
    public static readonly double _PI2 = TypeScript.Math.PI * 2.0;

    public static string _getDefaultFontFamily()
    {
      if (_NativeExtension._isMacOS())
        return "Arial";
      else
        return "Segoe UI";
    }

    public static string _hashCode(string value)
    {
      // Null input yields an empty string rather than reaching the native hash.
      if (value != null)
        return _NativeExtension._hashCodeOfString(value);
      else
        return "";
    }

    public static bool _isInteger(double value)
    {
      // True for whole numbers such as 3.0 or -2.0. For 2.5 the remainder is 0.5, so the result is
      // false. NaN and the infinities give a NaN remainder, so they are false too.
      return value % 1.0 == 0.0;
    }

    public static bool _isNullOrEmptyString(string? value)
    {
      return _NativeExtension._isNullOrEmptyString(value!);
    }

    public static bool _isNullOrWhiteSpace(string? value)
    {
      return _NativeExtension._isNullOrWhiteSpace(value!);
    }

    public static double? _parseDate(string? value)
    {
      // The result is null when the input is null, when the platform parser finds no date, or when
      // it yields NaN. Otherwise the platform's numeric date value is returned.
      if (value != null)
      {
        var nullable = _NativeExtension._parseDateByPlatform(value!);
        if (nullable.HasValue)
        {
          if (!TypeScript.Functions.isNaN(nullable))
            return nullable;
        }
      }

      return new double?();
    }

    public static int _findIndex<T>(List<T?> array, PredicateCallback<T> predicate)
    {
      return _NativeExtension._findIndex<T>(array, predicate);
    }

    public static T _find<T>(List<T?> array, PredicateCallback<T> predicate)
    {
      return _NativeExtension._find<T>(array, predicate)!;
    }

    public static bool _anyObjectIsBoolean(object value)
    {
      return _NativeExtension._anyObjectIsBoolean(value);
    }

    public static bool _anyObjectIsNumber(object value)
    {
      return _NativeExtension._anyObjectIsNumber(value);
    }

    public static bool _anyObjectIsString(object value)
    {
      return _NativeExtension._anyObjectIsString(value);
    }

    public static bool _anyObjectIsDate(object value)
    {
      return _NativeExtension._anyObjectIsDate(value);
    }

    /// <summary>
    /// Each _anyObjectTo* converter checks for null first, then runs the matching _anyObjectIs*
    /// test, and only then converts. The native conversion therefore never sees a value of the
    /// wrong kind, and each error carries the rejected value.
    /// </summary>
    public static bool _anyObjectToBoolean(object value)
    {
      if (value == null)
        throw new RuntimeError(ErrorCode._Common_ValueCannotBeNull, Array.Empty<object>());
      if (!_Utility._anyObjectIsBoolean(value))
        throw new RuntimeError(ErrorCode._Common_InvalidBooleanValue_1, new object[1]
        {
          value
        });
      return _NativeExtension._anyObjectToBoolean(value);
    }

    public static double _anyObjectToNumber(object value)
    {
      if (value == null)
        throw new RuntimeError(ErrorCode._Common_ValueCannotBeNull, Array.Empty<object>());
      if (!_Utility._anyObjectIsNumber(value))
        throw new RuntimeError(ErrorCode._Common_InvalidNumberValue_1, new object[1]
        {
          value
        });
      return _NativeExtension._anyObjectToNumber(value);
    }

    public static string _anyObjectToString(object value)
    {
      if (value == null)
        throw new RuntimeError(ErrorCode._Common_ValueCannotBeNull, Array.Empty<object>());
      if (!_Utility._anyObjectIsString(value))
        throw new RuntimeError(ErrorCode._Common_InvalidStringValue_1, new object[1]
        {
          value
        });
      return _NativeExtension._anyObjectToString(value);
    }

    public static GrapeCity.DataVisualization.TypeScript.Date _anyObjectToDate(
      object value)
    {
      if (value == null)
        throw new RuntimeError(ErrorCode._Common_ValueCannotBeNull, Array.Empty<object>());
      if (!_Utility._anyObjectIsDate(value))
        throw new RuntimeError(ErrorCode._Common_InvalidDateValue_1, new object[1]
        {
          value
        });
      return _NativeExtension._anyObjectToDate(value);
    }

    public static string _toNonNullString(string? value, string defaultValue)
    {
      string str;
      if (value != null)
        str = value!;
      else
        str = defaultValue!;
      return str;
    }

    public static bool _toNonNullBoolean(bool? value, bool defaultValue)
    {
      // Only a present value reaches the native conversion. An absent one returns the caller's
      // default unchanged.
      if (value.HasValue)
        return _NativeExtension._toNonNullBoolean(value);
      else
        return defaultValue;
    }

    public static double _toNonNullNumber(double? value, double defaultValue)
    {
      if (value.HasValue)
        return _NativeExtension._toNonNullNumber(value);
      else
        return defaultValue;
    }

    public static bool _hasProperty(object? obj, string name, bool inherit)
    {
      return _NativeExtension._hasProperty(obj!, name, inherit);
    }

    public static List<string> _getPropertyNames(object? obj, bool inherit)
    {
      return _NativeExtension._getPropertyNames(obj!, inherit);
    }

    public static object? _getPropertyValue(object? obj, string name)
    {
      return _NativeExtension._getPropertyValue(obj!, name);
    }

    public static void _setPropertyValue(object? obj, string name, object? value)
    {
      _NativeExtension._setPropertyValue(obj!, name, value);
    }

    public static string _format(string format, params object?[] args)
    {
      return _NativeExtension._format(format, args);
    }

    public static double _radianToDegree(double value)
    {
      // For example, PI gives 180 and PI/2 gives 90.
      return value * 180.0 / TypeScript.Math.PI;
    }
    public static double _degreeToRadian(double value)
    {
      return value * TypeScript.Math.PI / 180.0;
    }

    /// <summary>
    /// Truncate mode cuts the decimal text after precision digits, and a value with no decimal
    /// point is returned unchanged. Otherwise toFixed rounds to precision digits, and parseFloat
    /// turns the text back into a number.
    /// </summary>
    public static double _toFixed(double value, double precision, bool truncate)
    {
      if (truncate)
      {
        var str1 = value.toString();
        var num = str1.indexOf(".");
        if (num > -1)
        {
          // For 3.14159 with precision 2, the point is at index 1, so the first 1+1+2=4
          // characters, "3.14", are kept.
          var str2 = str1.substr(0.0, num + 1.0 + precision);
          value = TypeScript.Functions.parseFloat(str2);
        }
      }
      else
        value = TypeScript.Functions.parseFloat(value.toFixed(new double?(precision)));
      return value;
    }

    public static double _findMinValue(List<double> array)
    {
      // An empty list returns double.MaxValue. A NaN entry never compares lower, so it is skipped.
      var num1 = double.MaxValue;
      var num2 = array.Count;
      for (var index = 0; index < num2; ++index)
      {
        if (array[index] < num1)
          num1 = array[index];
      }
      return num1;
    }

    public static double _findMaxValue(List<double> array)
    {
      // An empty list returns double.MinValue, the most negative finite double, not negative
      // infinity.
      var num1 = double.MinValue;
      var num2 = array.Count;
      for (var index = 0; index < num2; ++index)
      {
        if (array[index] > num1)
          num1 = array[index];
      }
      return num1;
    }

    public static double _clamp(double value, double min, double max)
    {
      // max is applied before min, so if min exceeds max the result is min. For example, clamp(5,
      // 10, 3) first becomes 3, then 10.
      if (value > max)
        value = max;
      if (value < min)
        value = min;
      return value;
    }

    /// <summary>
    /// This writes value at index and grows the list as needed. With a count of 2 and an index of
    /// 4, defaultValue is appended for slots 2 and 3 and value lands at 4, leaving a count of 5. An
    /// index equal to the count just appends value. A negative index throws RuntimeError.
    /// </summary>
    public static void _assignValueToArray<T>(List<T?> array, double index, T value, T defaultValue)
    {
      int count = array.Count;
      if (index < 0.0)
        throw new RuntimeError(ErrorCode._Common_IndexIsNegative_1, new object[1]
        {
          index
        });
      if (index >= count)
      {
        for (int count1 = count; count1 < index; ++count1)
        {
          List<T?> objList = array;
          T[] objArray = new T[1];
          int index1 = 0;
          T obj = defaultValue;
          objArray[index1] = obj;
          objList.push(objArray);
        }
        List<T?> objList1 = array;
        T[] objArray1 = new T[1];
        int index2 = 0;
        T obj1 = value;
        objArray1[index2] = obj1;
        objList1.push(objArray1);
      }
      else
        array.set(index, value);
    }

    public static double? _parseStringToNumber(string? str)
    {
      // The pattern allows an optional sign, optional whitespace after it, and a decimal with an
      // optional fraction and exponent, or the words NaN and Infinity. A string with trailing text
      // such as "12px" returns null, while "-1.5e3" is passed on to parseFloat.
      if (!_Utility._isNullOrEmptyString(str) && new RegExp("^[-+]?\\s*(\\d*(\\.\\d*)?([eE][-+]?\\d+)?|NaN|Infinity)$", "").test(str!))
        return new double?(TypeScript.Functions.parseFloat(str!));
      return new double?();
    }
  }
}
