/*
 * Checks a list of doubles against an optional exact length, optional lower and upper bounds that
 * may be open or closed, and NaN. Each problem is reported through _processError. Depending on the
 * case it returns the list unchanged, shortens it, replaces bad items with a default item value,
 * or returns null. Replacements are written with set into the list being checked.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberArrayValidator : _BaseValidator<List<double>>
    {
        public _NumberArrayValidator(bool strictMode,
        int? length = null,
        double? min = null,
        double? max = null,
        bool acceptyEmptyArray = false,
        double? defaultItemValue = null,
        bool openMin = false,
        bool openMax = false)
            : base(strictMode)
        {
            _length = length;
            _min = min;
            _max = max;
            _acceptyEmptyArray = acceptyEmptyArray;
            _defaultItemValue = defaultItemValue;
            _openMin = openMin;
            _openMax = openMax;
        }

        public override List<double> validate(List<double> value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            // An empty list is returned as is when empty arrays are accepted; otherwise the
            // instance's strict mode decides.
            if (value.Count == 0)
            {
                if (_acceptyEmptyArray)
                {
                    return value;
                }

                // When the strict mode is unset or false, the empty list becomes null. When it is
                // true, the error is reported and checking goes on to the length test.
                bool? instanceStrictMode = _getInstanceStrictMode(instance);
                if (instanceStrictMode != null)
                {
                    if ((bool)instanceStrictMode)
                    {
                        _processError(value, propName, instance, ErrorCode.TextIsNotInRange);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // With a length of 3, a list of 5 is reported and cut to its first 3 items. A list of
            // 2 is reported and the whole result becomes null.
            if (_length != null)
            {
                if (value.Count > _length)
                {
                    _processError(value, propName, instance, ErrorCode.TextIsNotInRange);

                    value = value.slice(0, (int)_length);
                }
                else if (value.Count < _length)
                {
                    _processError(value, propName, instance, ErrorCode.TextIsNotInRange);

                    return null;
                }
            }

            // Without a default item value, the first invalid item makes the whole result null.
            // With one, each invalid item is overwritten and checking continues.
            var dv = _defaultItemValue;

            for (int i = 0; i < value.Count; ++i)
            {
                // A NaN item replaced by the default then goes through the min and max checks
                // below as the replaced value.
                if (Double.IsNaN(value[i]))
                {
                    _processError(value[i], propName, instance, ErrorCode.TextIsNotInRange);

                    if (dv != null)
                    {
                        value.set(i, (double)dv);
                    }
                    else
                    {
                        return null;
                    }
                }

                if (_min != null)
                {
                    // An open minimum of 0 rejects 0 itself. A closed minimum accepts 0 and
                    // rejects only values below it. Each case has its own error code, which
                    // carries the bound.
                    if ((_openMin && value[i] <= (double)_min) || (!_openMin && value[i] < (double)_min))
                    {
                        if (_openMin)
                        {
                            _processError(value[i], propName, instance, ErrorCode.ValueIsNotBiggerThan, _min);
                        }
                        else
                        {
                            _processError(value[i], propName, instance, ErrorCode.ValueIsNotBiggerThanOrEqualTo, _min);
                        }

                        if (dv != null)
                        {
                            value.set(i, (double)dv);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }

                if (_max != null)
                {
                    // This mirrors the minimum test: an open maximum of 10 rejects 10, and a
                    // closed one rejects only values above 10.
                    if ((_openMax && value[i] >= (double)_max) || (!_openMax && value[i] > (double)_max))
                    {
                        if (_openMax)
                        {
                            _processError(value[i], propName, instance, ErrorCode.ValueIsNotSmallerThan, _max);
                        }
                        else
                        {
                            _processError(value[i], propName, instance, ErrorCode.ValueIsNotSmallerThanOrEqualTo, _max);
                        }

                        if (dv != null)
                        {
                            // A value written here is not checked again, because the loop moves on
                            // to the next item.
                            value.set(i, (double)dv);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// The optional fields leave their check out when null.
        /// </summary>
        readonly int? _length;
        readonly double? _min;
        readonly double? _max;
        readonly bool _acceptyEmptyArray;
        readonly double? _defaultItemValue;
        readonly bool _openMin;
        readonly bool _openMax;
    }
}
