/*
 * Builds one variability entry per input value from a constant offset, 20 unless the offset setter
 * supplied another non-negative amount, through the IVariabilityCalculator method _calculate.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FixedVariability : IVariabilityCalculator
    {
        public _FixedVariability()
        {
            this._offset = 20;
        }
        public bool _replaceJoin()
        {
            return false;
        }
        private double _offset;
        public double? offset
        {
            // A null value leaves the current offset unchanged, while a negative value throws
            // OptionError before anything is stored.
            set
            {
                if (value != null)
                {
                    if (value < 0.0d)
                    {
                        throw new OptionError(ErrorCode.OptionValueShouldBePositive, new object[] { value });
                    }
                }
                if (value != null)
                {
                    this._offset = (double)value;
                }
            }
        }
        public List<IVariability> _calculate(List<double?> values)
        {
            // Null or empty input returns null, not an empty list.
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
                // Null or NaN values still get an illegal entry, so the result stays aligned index
                // for index with the input.
                if (value == null || Functions.isNaN(value))
                {
                    result.push(_Variability._illegal());
                    continue;
                }
                result.push(_Variability._from(this._offset, this._offset, (double)value));
            }
            return result;
        }
    }
}
