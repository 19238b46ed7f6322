/*
 * Builds one variability entry per input value, with an offset that is a fixed fraction of that
 * value, 0.05 by default, so larger values get proportionally wider offsets.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PercentageVariability : IVariabilityCalculator
    {
        public _PercentageVariability()
        {
            this._percent = 0.05d;
        }
        public bool _replaceJoin()
        {
            return false;
        }
        private double _percent;
        public double? percent
        {
            // A null value is ignored and keeps the previous percent, while a negative percent
            // throws AssertError.
            set
            {
                if (value != null)
                {
                    if (value < 0.0d)
                    {
                        throw new AssertError(ErrorCode.OptionValueShouldBePositive, new object[] { value });
                    }
                }
                if (value != null)
                {
                    this._percent = (double)value;
                }
            }
        }
        public List<IVariability> _calculate(List<double?> values)
        {
            // Null or empty input yields null instead of an empty list.
            if (values == null)
            {
                return null;
            }
            if (values.Count <= 0)
            {
                return null;
            }
            var result = new List<IVariability>();
            foreach (double? value in values)
            {
                // Missing or NaN entries become illegal placeholders so that positions match the
                // input.
                if (value == null || Functions.isNaN(value))
                {
                    result.push(_Variability._illegal());
                    continue;
                }
                // For example, 200 with the default 0.05 gives 10, which is passed as both
                // offsets, while a negative value gives a negative offset.
                double offset = (double)value * this._percent;
                result.push(_Variability._from(offset, offset, (double)value));
            }
            return result;
        }
    }
}
