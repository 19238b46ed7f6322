/*
 * Builds one symmetric variability entry per series value, using a single constant offset on both
 * sides of every value.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /** 
    * @hidden
    */
    public class FixedVariability : IVariabilityCalculator
    {
        public FixedVariability()
        {
            this._offset = 42.0;
        }

        public bool _replaceJoin()
        {
            return false;
        }

        public double? offset
        {
            set
            {
                // Null leaves the current offset as it is, and zero is accepted; only a negative
                // offset is rejected.
                if (value.HasValue && value.Value < 0)
                {
                    throw new OptionError(ErrorCode.NegativeValueNotAllowed, new object[] { value });
                }

                if (value.HasValue)
                {
                    _offset = value.Value;
                }
            }
        }

        public List<IVariability> _calculate(List<double?> values)
        {
            if (values == null)
            {
                return null;
            }
            var variabilities = new List<IVariability>();
            // An empty list returns null, the same as a null list, rather than an empty result.
            if (values.Count <= 0)
            {
                return null;
            }
            foreach (var value in values)
            {
                // Missing or NaN values get an illegal marker instead of being dropped, so the
                // output stays aligned one-to-one with the input.
                if (!value.HasValue || Functions.isNaN(value))
                {
                    variabilities.push(_Variability._illegal());
                    continue;
                }
                // With the default offset of 42 and a value of 10, the entry is built from 42, 42
                // and 10.
                variabilities.push(_Variability._from(_offset, _offset, value.Value));
            }
            return variabilities;
        }

        private double _offset;
    }
}
