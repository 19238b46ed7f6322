/*
 * Base for converters whose JSON input is a number that must map to a member of a given enum type.
 * _canConvert returns false silently for non-numbers, but reports InvalidType through
 * _processError for numbers with no matching member. The schema description lists the enum's
 * numeric values. It is built lazily, once, from the enum's string values.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonNumberEnumConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
  {
    private readonly Type _enumType;
    private IJsonSchemaNumberEnumDescription _schemaNumberEnumDescription;

    public _BaseJsonNumberEnumConverter(bool strictMode, Type enumType) :
      base(strictMode)
    {
      _enumType = enumType;
      _schemaNumberEnumDescription = null;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      // A non-number returns false here without any error being reported.
      if (!json.IsNumber())
        return false;
      int? enumValueOrNull = _EnumExtension._toEnumValueOrNull(json, _enumType);
      if (enumValueOrNull.HasValue)
        return true;
      this._processError((object)json, context, ErrorCode.InvalidType);
      return false;
    }

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      if (_schemaNumberEnumDescription == null)
        _schemaNumberEnumDescription = this._createJsonSchemaDescription();
      return _schemaNumberEnumDescription;
    }

    protected IJsonSchemaNumberEnumDescription _createJsonSchemaDescription()
    {
      Type enumType = _enumType;
      List<double> values = new List<double>();
      // Each string value is mapped back to its number. Strings that yield no value are skipped,
      // so the schema holds only members that convert.
      foreach (string enumStringValue in _EnumExtension._getEnumStringValues(enumType))
      {
        int? enumValueOrNull = _EnumExtension._toEnumValueOrNull(enumStringValue, enumType);
        if (enumValueOrNull.HasValue)
          values.push<double>(new double[1]
          {
            enumValueOrNull.Value
          });
      }
      return new _JsonSchemaNumberEnumDescription(values);
    }
  }
}
