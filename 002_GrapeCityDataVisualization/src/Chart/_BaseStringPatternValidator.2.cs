/*
 * Validates string property values against an optional regular expression. A null value or a null
 * pattern passes unchanged. A mismatch goes to _processError with InvalidType; if that returns
 * instead of throwing, the property's current value on the instance is returned, so the invalid
 * value is dropped.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseStringPatternValidator : _BaseValidator<string>, IWithJsonSchemaDescription
  {
    private readonly string _pattern;
    private IJsonSchemaStringPatternDescription _schemaPatternDescription;

    public _BaseStringPatternValidator(bool strictMode, string pattern = null) :
      base(strictMode)
    {
      _pattern = pattern;
      _schemaPatternDescription = null;
    }

    public override string validate(string value, string propName, object instance)
    {
      if (value != null)
      {
        string pattern = _pattern;
        if (pattern != null && !new RegExp(pattern, "").test(value))
        {
          this._processError<string>(value, propName, instance, ErrorCode.InvalidType);
          return this._getOldValue(instance, propName) as string;
        }
      }
      return value;
    }

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      // Built directly rather than through an overridable factory, and without any ignore-case
      // setting.
      if (_schemaPatternDescription == null)
        _schemaPatternDescription = new _JsonSchemaStringPatternDescription(_pattern);
      return _schemaPatternDescription;
    }
  }
}
