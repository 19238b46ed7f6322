/*
 * Turns JSON elements into typed chart option values: lists of integers, nullable numbers,
 * numbers, plain objects, options and strings, plus a single boolean. Each converter pairs a
 * _canConvert check, which reports bad input through _processError with an ErrorCode and returns
 * whether conversion may go ahead, with a _fromJson that builds the value and, for the array
 * converters, a _createJsonSchemaDescription listing the allowed item schemas. Most checks first
 * defer to the base class's _canConvert and then apply stricter item rules only under the
 * context's strict mode, so the same array can pass in one mode and fail in the other. _fromJson
 * does not repeat those item checks.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  
  /// <summary>
  /// In strict mode items must be whole numbers; otherwise any non-NaN number is accepted and later
  /// floored.
  /// </summary>
  public class _JsonArrayIntegerArrayConverter : _BaseJsonArrayConverter<List<int>> {
    public _JsonArrayIntegerArrayConverter(bool strictMode) : base(strictMode) { }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (base._canConvert(json, context))
      {
        foreach (var item in __typeCoercion._asJsonArray(json))
        {
          // A null item is reported in strict mode but never rejects the array, and _fromJson
          // drops it, so [1, null, 3] becomes [1, 3].
          if (__typeCoercion._isNullOrUndefined(item)) {
            if (context._strictMode == true) { _processError(item, context, ErrorCode.INCORRECT_PROPERTY); }
          } else if (__typeCoercion._isNumber(item)) {
            double num = __typeCoercion._asNumber(item);
            // _strictMode is compared with true, so a null setting counts as non-strict: 2.7
            // passes then, but in strict mode it fails _isInteger and rejects the array.
            if (!Functions.isNaN(num) && (context._strictMode != true || _Utility._isInteger(num))) { continue; }
            _processError(item, context, ErrorCode.INCORRECT_PROPERTY);
            return false;
          } else {
            _processError(item, context, ErrorCode.INCORRECT_PROPERTY);
            return false;
          }
        }
        return true;
      }
      return false;
    }
    
    public override List<int> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<int> array = new List<int>();
      foreach (var item in __typeCoercion._asJsonArray(json))
      {
        if (!__typeCoercion._isNullOrUndefined(item)) {
          double num = __typeCoercion._asNumber(item);
          // Math.floor rounds down rather than toward zero: 2.7 becomes 2 and -2.5 becomes -3.
          array.push((int)Math.floor(num));
        }
      }
      return array;
    }
    
    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      List<IJsonSchemaDescription> arrayItems = new List<IJsonSchemaDescription>();
      arrayItems.push(new _JsonSchemaIntegerDescription());
      return new _JsonSchemaArrayDescription(arrayItems);
    }
  }

  public class _JsonArrayNullableNumberArrayConverter : _BaseJsonArrayConverter<List<double?>> {
    public _JsonArrayNullableNumberArrayConverter(bool strictMode) : base(strictMode) { }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (base._canConvert(json, context))
      {
        // Outside strict mode any array passes whatever its items, because _fromJson maps every
        // unusable item to null.
        if (!_isStrictMode(context)) { return true; }
        foreach (var item in __typeCoercion._asJsonArray(json))
        {
          if (!__typeCoercion._isNullOrUndefined(item)) {
            if (__typeCoercion._isNumber(item) && !Functions.isNaN(__typeCoercion._asNumber(item))) { continue; }
            _processError(item, context, ErrorCode.INVALID_DATA_VALUE);
            return false;
          }
        }
        return true;
      }
      return false;
    }
    
    public override List<double?> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<double?> array = new List<double?>();
      foreach (var item in __typeCoercion._asJsonArray(json))
      {
        // Non-numbers and NaN become null so the output keeps one entry per input item: [1, "a",
        // NaN] gives [1, null, null].
        if (!__typeCoercion._isNumber(item)) {
          array.push(null);
        } else {
          double num = __typeCoercion._asNumber(item);
          if (Functions.isNaN(num)) {
            array.push(null);
            continue;
          }
          array.push(num);
        }
      }
      return array;
    }

    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      List<IJsonSchemaDescription> arrayItems = new List<IJsonSchemaDescription>();
      arrayItems.push(new _JsonSchemaNullDescription());
      arrayItems.push(new _JsonSchemaNumberDescription());
      return new _JsonSchemaArrayDescription(arrayItems);
    }
  }

  public class _JsonArrayNumberArrayConverter : _BaseJsonArrayConverter<List<double>> {
    /// <summary>
    /// Chooses whether _fromJson drops non-number items or gives up on the whole array.
    /// </summary>
    private readonly bool _skipInvalidTypeItem;

    public _JsonArrayNumberArrayConverter(bool strictMode, bool skipInvalidTypeItem = false) : base(strictMode)
    {
      this._skipInvalidTypeItem = skipInvalidTypeItem;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      // Item validation is left wholly to the base helper; this class adds no rules of its own.
      return _validateJsonNumberArray(json, context);
    }

    public override List<double> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<double> array = new List<double>();
      bool skipInvalidTypeItem = this._skipInvalidTypeItem;
      foreach (var item in __typeCoercion._asJsonArray(json)) {
        if (__typeCoercion._isNumber(item)) {
          double num = __typeCoercion._asNumber(item);
          array.push(num);
        }
        else {
          // Without skipping, a single non-number makes the whole result null rather than a
          // partial list; with skipping, [1, "x", 2] gives [1, 2].
          if (!skipInvalidTypeItem) { return null; }
        }
      }
      return array;
    }

    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      List<IJsonSchemaDescription> arrayItems = new List<IJsonSchemaDescription>();
      arrayItems.push(new _JsonSchemaNumberDescription());
      return new _JsonSchemaArrayDescription(arrayItems);
    }
  }

  public class _JsonArrayObjectArrayConverter : _BaseJsonArrayConverter<List<object>> {
    public _JsonArrayObjectArrayConverter(bool strictMode) : base(strictMode) { }

    /// <summary>
    /// No _canConvert override, so only the base check applies, and each item is converted as-is by
    /// the helper.
    /// </summary>
    public override List<object> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      return _JsonSerializationHelper._toObjectArray(__typeCoercion._asJsonArray(json));
    }

    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      // No item schemas are passed, unlike the other array converters.
      return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription>());
    }
  }

  public class _JsonArrayOptionArrayConverter : _BaseJsonArrayConverter<List<IOption>> {
    /// <summary>
    /// Names the option type used both to deserialize each item and as the schema reference.
    /// </summary>
    private readonly string _optionType;

    public _JsonArrayOptionArrayConverter(bool strictMode, string optionType) : base(strictMode)
    {
      this._optionType = optionType;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      return _validateJsonObjectArray(json, context);
    }

    public override List<IOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<IOption> array = new List<IOption>();
      foreach (var item in __typeCoercion._asJsonArray(json))
      {
        // Items that are not JSON objects, including nulls, are dropped, so the list can be
        // shorter than the source array.
        if (__typeCoercion._isJsonObject(item)) {
          array.push(_JsonSerializationHelper._deserialize<IOption>(this._optionType, item, context));
        }
      }
      return array;
    }

    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      List<IJsonSchemaDescription> arrayItems = new List<IJsonSchemaDescription>();
      arrayItems.push(new _JsonSchemaRefDescription(this._optionType));
      // The schema also permits null items, which _fromJson skips.
      arrayItems.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
      return new _JsonSchemaArrayDescription(arrayItems);
    }
  }

  public class _JsonArrayStringArrayConverter : _BaseJsonArrayConverter<List<string>> {
    /// <summary>
    /// Controls whether null items are reported in strict mode and whether the schema lists null as
    /// an allowed item.
    /// </summary>
    private readonly bool _acceptNullItem;

    public _JsonArrayStringArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode)
    {
      this._acceptNullItem = acceptNullItem;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (base._canConvert(json, context))
      {
        if (_isStrictMode(context)) {
          foreach (var item in __typeCoercion._asJsonArray(json))
          {
            if (__typeCoercion._isNullOrUndefined(item)) {
              // A null item that is not accepted is reported only when the context's strict mode
              // is explicitly true, and even then the array is still accepted.
              if (!this._acceptNullItem) {
                if (context._strictMode != null) {
                  if (context._strictMode.Value) { _processError(item, context, ErrorCode.INCORRECT_TYPE); }
                }                
              }
            } else if (!__typeCoercion._isString(item)) {
              // Any other non-string item, such as a number, is reported and rejects the whole
              // array.
              _processError(item, context, ErrorCode.INCORRECT_TYPE);
              return false;
            }
          }
        }
        return true;
      }
      return false;
    }

    public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      List<string> array = new List<string>();
      foreach (var item in __typeCoercion._asJsonArray(json)) {
        if (__typeCoercion._isString(item)) {
          string str = __typeCoercion._asString(item);
          array.push(str);
        }
        else {
          // Every non-string item becomes null so positions are kept: outside strict mode [1, "a"]
          // gives [null, "a"].
          array.push(null);
        }
      }
      return array;
    }

    protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
    {
      List<IJsonSchemaDescription> arrayItems = new List<IJsonSchemaDescription>();
      // The null entry goes first and only when null items are accepted; the string pattern entry
      // is always present.
      if (this._acceptNullItem) {
        arrayItems.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
      }
      arrayItems.push(new _JsonSchemaStringPatternDescription());
      return new _JsonSchemaArrayDescription(arrayItems);
    }
  }

  public class _JsonBooleanConverter : _BaseJsonBooleanConverter<bool> {
    public _JsonBooleanConverter(bool strictMode) : base(strictMode) { }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      // When the base check fails, a null or missing value fails silently, while any other value
      // is reported with NULL_EXPECTED; the result is returned unchanged either way.
      bool flag = base._canConvert(json, context);
      if (!flag) {
        if (!__typeCoercion._isNullOrUndefined(json)) {
          _processError(json, context, ErrorCode.NULL_EXPECTED);
        }
      }
      return flag;
    }

    public override bool _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      return __typeCoercion._asBoolean(json);
    }
  }
}
