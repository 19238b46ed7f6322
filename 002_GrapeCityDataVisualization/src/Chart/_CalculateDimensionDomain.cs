/*
 * Computes the numeric min/max domain of a dimension's values. Without an encoding definition, the
 * domain has both ends null. Ordinal dimensions get the position range from 1 to the value count.
 * Every other scale takes the min and max of the non-null values, keeping only positive values for
 * logarithmic scales.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CalculateDimensionDomain
    {
        public const int __ORDINALDIMENSION_INDEXBASE__ = 1;
        public static IDataDomain _calculateDomain(IDimension dimension)
        {
            double? min = null;
            double? max = null;
            if (dimension._getDefinition()._getEncodingDefinition() == null)
                return new _DataDomain(min, max);

            if (dimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
            {
                var array = new List<double>();
                foreach (var a in dimension._dimensionValues())
                {
                    if (a._value() != null) ArrayExtension.push(array, new double[1]
                    {
                        a._value().Value
                    });
                }

                double? num = null;
                double? maxValue = null;
                if (array.Count > 0)
                {
                    if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Logarithmic)
                    {
                        // Zero and negatives are dropped because a log scale cannot show them:
                        // values -2, 0, 5, 10 give 5..10 here but -2..10 on a linear scale.
                        num = _Utility._findMinValue(ArrayExtension.filter(array, x => x > 0));
                        maxValue = _Utility._findMaxValue(ArrayExtension.filter(array, x => x > 0));
                    }
                    else
                    {
                        num = _Utility._findMinValue(array);
                        maxValue = _Utility._findMaxValue(array);
                    }
                }

                // min and max are still null here, so they simply take the computed values; both
                // stay null when no value was non-null.
                if (!min.HasValue || (num.HasValue && num.Value < min.Value))
                    min = num;
                if (!max.HasValue || (maxValue.HasValue && maxValue.Value > max.Value))
                    max = maxValue;
            }
            else
            {
                // Positions are numbered from 1, so 4 values give the domain 1..4, and no values
                // give 1..0.
                double start = 1;
                double count = dimension._dimensionValues().Count;
                if (!min.HasValue || start < min.Value)
                    min = start;
                if (!max.HasValue || count > max.Value)
                    max = count;
            }
            return new _DataDomain(min, max);
        }
    }
}
