/*
 * Base for converters of string JSON values that must match an optional regular expression. A null
 * pattern accepts every string. Otherwise the pattern is tested with the "i" flag when ignoreCase
 * is set and with no flags when it is not, and a failed match is reported as InvalidType. The
 * schema description records only the pattern.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonStringPatternConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
  {
    private readonly string _pattern;
    private readonly bool _ignoreCase;
    private IJsonSchemaDescription _schemaDescription;

    public _BaseJsonStringPatternConverter(bool strictMode, string pattern = null, bool ignoreCase = false) :
      base(strictMode)
    {
      _pattern = pattern;
      _ignoreCase = ignoreCase;
      _schemaDescription = null;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (!json._isString())
        return false;
      string s = json.GetString();
      string pattern = _pattern;
      // A new RegExp is built on every call, and the flag choice follows _ignoreCase.
      if (pattern == null || _ignoreCase && new RegExp(pattern, "i").test(s) || !_ignoreCase && new RegExp(pattern, "").test(s))
        return true;
      this._processError((object)json, context, ErrorCode.InvalidType);
      return false;
    }

    public virtual IJsonSchemaDescription _getJsonSchemaDescription()
    {
      if (_schemaDescription == null)
        _schemaDescription = _createJsonSchemaDescription();
      return _schemaDescription;
    }

    protected virtual IJsonSchemaDescription _createJsonSchemaDescription()
    {
      return new _JsonSchemaStringPatternDescription(_pattern);
    }
  }
}
