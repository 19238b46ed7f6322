/*
 * Shared base for property validators. Errors go through _processError. When strict mode applies,
 * it throws an OptionError carrying the offending value followed by any extra arguments; otherwise
 * it just returns the value. Strict mode comes from the instance when it implements
 * IOptionStrictMode and has a value set, falling back to the validator's own flag, which defaults
 * to true.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseValidator<T>
  {
    protected readonly bool _strictMode;

    public abstract T validate(T value, string propName, object instance);

    public _BaseValidator(bool strictMode = true)
    {
      _strictMode = strictMode;
    }

    protected TValue _processError<TValue>(TValue value, string propName, object instance, ErrorCode errorCode, params object[] args)
    {
      if (this._getStrictMode(instance))
      {
        List<object> objList = new List<object>();
        objList.push<object>(new object[1]
        {
          value
        });
        foreach (object obj in args)
          objList.push<object>(new object[1]{ obj });
        throw new OptionError(errorCode, objList.toArray<object>());
      }
      return value;
    }

    protected bool _getStrictMode(object instance)
    {
      bool? instanceStrictMode = this._getInstanceStrictMode(instance);
      return instanceStrictMode.HasValue ? instanceStrictMode.Value : _strictMode;
    }

    protected object _getOldValue(object instance, string propName)
    {
      return _Utility._getPropertyValue(instance, propName);
    }

    protected bool? _getInstanceStrictMode(object instance)
    {
      if (instance is IOptionStrictMode)
        return ((IOptionStrictMode) instance)._strictMode;
      return new bool?();
    }

    /// <summary>
    /// Checks run min before max and stop at the first failed bound; openMin and openMax make a
    /// bound exclusive. Example: with minValue 0 and openMin, a value of 0 reports ExMinError,
    /// while without openMin 0 passes and -1 reports MinError.
    /// </summary>
    protected void _processValueOptionError(IValueOption value, bool isExpectedValueType, string propName, object instance, double? minValue = null, double? maxValue = null, bool openMin = false, bool openMax = false)
    {
      if (isExpectedValueType)
      {
        object errorValue;
        // When the option holds a JSON string, that raw option is reported instead of the numeric
        // value.
        if (!value.option().HasValue || !value.option().Value.IsString())
          errorValue = value.value;
        else
          errorValue = value.option();
        if (minValue.HasValue)
        {
          if (openMin && value.value <= minValue.Value)
          {
            this._processError<object>(errorValue, propName, instance, ErrorCode.ExMinError, minValue);
            // In non-strict mode _processError returns normally, so these returns keep the method
            // from reporting a second error.
            return;
          }
          if (!openMin && value.value < minValue.Value)
          {
            this._processError<object>(errorValue, propName, instance, ErrorCode.MinError, minValue);
            return;
          }
        }
        if (maxValue.HasValue)
        {
          if (openMax && value.value >= maxValue.Value)
          {
            this._processError<object>(errorValue, propName, instance, ErrorCode.ExMaxError, maxValue);
            return;
          }
          if (!openMax && value.value > maxValue.Value)
          {
            this._processError<object>(errorValue, propName, instance, ErrorCode.MaxError, maxValue);
            return;
          }
        }
        // Reached when no bound was broken, so an in-range value of the expected type is still
        // reported as InvalidType.
        this._processError<object>(errorValue, propName, instance, ErrorCode.InvalidType);
      }
      else
        this._processError<string>(_EnumUtility._toStringFromValueOptionType(value.type), propName, instance, ErrorCode.InvalidType);
    }
  }
}
