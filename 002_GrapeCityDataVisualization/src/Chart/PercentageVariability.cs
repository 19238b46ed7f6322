/*
 * Builds one symmetric variability entry per series value, where both sides equal the value
 * multiplied by a configurable factor.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /** 
    * @hidden
    */
    public class PercentageVariability : IVariabilityCalculator
    {
        public PercentageVariability()
        {
            this._percent = 50.0;
        }

        public bool _replaceJoin()
        {
            return false;
        }

        public double? percent
        {
            set
            {
                // Null keeps the current factor and zero is allowed; only a negative factor
                // throws, here as an AssertError.
                if (value.HasValue && value.Value < 0)
                {
                    throw new AssertError(ErrorCode.NegativeValueNotAllowed, new object[] { value });
                }

                if (value.HasValue)
                {
                    _percent = value.Value;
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
            if (values.Count <= 0)
            {
                // An empty list returns null, the same as a null list, not an empty result.
                return null;
            }
            foreach (var value in values)
            {
                // Missing or NaN values get an illegal marker so each output position still
                // matches its input.
                if (!value.HasValue || Functions.isNaN(value))
                {
                    variabilities.push(_Variability._illegal());
                    continue;
                }
                var v = value.Value;
                // The factor is used as-is: with the default 50 and a value of 4, both sides are
                // 200, and since the value's sign is not checked, a value of -2 gives -100 on both
                // sides.
                var percentageV = v * _percent;
                variabilities.push(_Variability._from(percentageV, percentageV, value.Value));
            }
            return variabilities;
        }

        private double _percent;
    }
}
