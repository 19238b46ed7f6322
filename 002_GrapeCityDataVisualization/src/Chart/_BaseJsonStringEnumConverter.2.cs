/*
 * Base for converters of string JSON values, limited to an optional list of allowed strings.
 * Non-strings are rejected without an error. A string outside the list is reported with the
 * configured error code, which defaults to UnexpectedValue. A null list accepts any string. The
 * schema description is built from the same list once and cached.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonStringEnumConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
  {
    private readonly List<string> _enumValues;
    private readonly ErrorCode _errorCode;
    private IJsonSchemaStringEnumDescription _schemaEnumDescription;

    public _BaseJsonStringEnumConverter(bool strictMode, List<string> enumValues = null, ErrorCode errorCode = ErrorCode.UnexpectedValue) :
      base(strictMode)
    {
      _enumValues = enumValues;
      _errorCode = errorCode;
      _schemaEnumDescription = null;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (!json.IsString())
        return false;
      string str = json.GetString();
      List<string> enumValues = _enumValues;
      if (enumValues == null || enumValues.indexOf(str) >= 0)
        return true;
      this._processError((object)json, context, _errorCode);
      return false;
    }

    /// <summary>
    /// Helper for subclasses that checks whether the string converts to a value of enumType. Unlike
    /// _canConvert, it reports InvalidType rather than the configured code.
    /// </summary>
    protected bool _isValidEnumTypeMember(Type enumType, JsonElement json, IJsonDeserializerContext context)
    {
      if (!json.IsString())
        return false;
      int? enumValueOrNull = _EnumExtension._toEnumValueOrNull(json, enumType);
      if (enumValueOrNull.HasValue)
        return true;
      this._processError((object)json, context, ErrorCode.InvalidType);
      return false;
    }

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      if (_schemaEnumDescription == null)
        _schemaEnumDescription = this._createJsonSchemaDescription();
      return _schemaEnumDescription;
    }

    protected virtual IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
    {
      return new _JsonSchemaStringEnumDescription(_enumValues);
    }
  }
}
