/*
 * Base for property validators. Subclasses implement validate, which receives the new value, the
 * property name and the owning object and returns the value to keep. Errors go through
 * _processError, which throws OptionError when strict mode applies and otherwise hands back the
 * value, so callers must return or fall back themselves. Strict mode comes from the owning object
 * when it carries one, and from the constructor flag otherwise.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseValidator<T>
	{
		protected readonly bool _strictMode;

        public abstract T validate(T value, string propName, object instance);

		public _BaseValidator(bool strictMode = true)
		{
			this._strictMode = strictMode;
		}

        /// <summary>
        /// The error arguments are the offending value followed by args in order; for example,
        /// value 5 with args (0) gives [5, 0].
        /// </summary>
        protected TValue _processError<TValue>(TValue value, string propName, object instance, ErrorCode errorCode, params object[] args)
        {
            if (_getStrictMode(instance))
            {
                var errorArgs = new List<object>();

                errorArgs.push(value);

                args.ToList().ForEach(item =>
                {
                    errorArgs.push(item);
                });

                throw new OptionError(errorCode, errorArgs.toArray());
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// An IOptionStrictMode instance with a non-null _strictMode overrides the validator's own
        /// setting; any other instance falls back to _strictMode.
        /// </summary>
        protected bool _getStrictMode(object instance)
		{
			bool? __instanceStrictMode = this._getInstanceStrictMode(instance);
			if (__instanceStrictMode != null)
			{
				return (bool)__instanceStrictMode!;
			}

			return this._strictMode;
		}

		protected object? _getOldValue(object instance, string propName)
		{
			return _Utility._getPropertyValue(instance, propName);
		}

		protected bool? _getInstanceStrictMode(object instance)
		{
            if (instance is IOptionStrictMode optionInstance)
            {
                return optionInstance._strictMode;
            }
            else
            {
                return default;
            }
		}

        /// <summary>
        /// Reports a value option that failed validation. When its type was expected, the reported
        /// value is the original option text if it came from a JSON string, otherwise the numeric
        /// value. Range checks then pick the most specific code: min is inclusive unless openMin is
        /// set, and max is inclusive unless openMax is set. For example, minValue 0 with openMin
        /// and value 0 gives ValueOptionExpectedGreaterThan with argument 0. A value inside the
        /// range still ends with UnexpectedValue, and an unexpected type reports the type's name
        /// instead.
        /// </summary>
        protected void _processValueOptionError(IValueOption value, bool isExpectedValueType, string propName, object instance, double? minValue = default, double? maxValue = default, bool openMin = false, bool openMax = false)
        {
            if (isExpectedValueType)
            {
                object __value = ((value.option() != null) && _JsonElementExtension._isString(value.option()!.Value)) ? (object)value.option()! : value.value;

                if ((minValue != null) && (((!openMin) && (value.value < (double)minValue)) || ((openMin) && (value.value <= (double)minValue))))
                {
                    if ((!openMin) && (value.value < (double)minValue))
                    {
                        this._processError(__value, propName, instance, ErrorCode.ValueOptionExpectedEqualOrGreaterThan, minValue);
                        return;
                    }

                    if ((openMin) && (value.value <= (double)minValue))
                    {
                        this._processError(__value, propName, instance, ErrorCode.ValueOptionExpectedGreaterThan, minValue);
                        return;
                    }
                }

                if ((maxValue != null) && (((!openMax) && (value.value > (double)maxValue)) || ((openMax) && (value.value >= (double)maxValue))))
                {
                    if ((!openMax) && (value.value > (double)maxValue))
                    {
                        this._processError(__value, propName, instance, ErrorCode.ValueOptionExpectedEqualOrLessThan, maxValue);
                        return;
                    }
                    if ((openMax) && (value.value >= (double)maxValue))
                    {
                        this._processError(__value, propName, instance, ErrorCode.ValueOptionExpectedLessThan, maxValue);
                        return;
                    }
                }

                this._processError(__value, propName, instance, ErrorCode.UnexpectedValue);
                return;
            }
            else
            {
                this._processError(_EnumUtility._toStringFromValueOptionType(value.type), propName, instance, ErrorCode.UnexpectedValue);
            }
        }
    }
}
