/*
 * Computes the numeric min/max domain of a dimension for building its scale. Numeric scales read
 * the dimension's values, and ordinal scales use the range of its positions. A dimension with no
 * encoding definition gets a domain whose bounds are both null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

using static GrapeCity.DataVisualization.TypeScript.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CalculateDimensionDomain
    {
        /// <summary>
        /// Base for ordinal positions; the ordinal branch below starts its range at the same value,
        /// 1.
        /// </summary>
        public const int __ORDINALDIMENSION_INDEXBASE__ = 1;

        /// <summary>
        /// Returns the min/max domain of a dimension. Non-Ordinal scales use the actual values;
        /// Ordinal uses the 1-based index range 1..Count.
        /// </summary>
        public static IDataDomain _calculateDomain(IDimension dimension)
        {
            double? minValue = null;
            double? maxValue = null;

            double? value0, value1;

            if (dimension._getDefinition()._getEncodingDefinition() == null)
            {
                return new _DataDomain(minValue, maxValue);
            }

            if (dimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
            {
                var valueList = new List<double>();

                // Null values are skipped, so a dimension whose values are all null leaves both
                // min and max null.
                foreach (var dimensionValue in dimension._dimensionValues())
                {
                    if (dimensionValue._value() != null)
                    {
                        valueList.push(dimensionValue._value().Value);
                    }
                }

                double? min = null, max = null;

                if (valueList.Count > 0)
                {
                    // Logarithmic scales ignore zero and negative values. For example, the values
                    // 3, -2 and 5 give 3..5 here, but -2..5 on a linear scale.
                    if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Logarithmic)
                    {
                        min = _Utility._findMinValue(valueList.filter(a => a > 0));
                        max = _Utility._findMaxValue(valueList.filter(a => a > 0));
                    }
                    else
                    {
                        min = _Utility._findMinValue(valueList);
                        max = _Utility._findMaxValue(valueList);
                    }
                }

                // minValue and maxValue start out null in this method, so these merges take min
                // and max as they are.
                if (minValue.HasValue)
                {
                    if (min.HasValue && (min < minValue))
                    {
                        minValue = min;
                    }
                }
                else
                {
                    minValue = min;
                }

                if (maxValue.HasValue)
                {
                    maxValue = max.HasValue && (max > maxValue) ? (max) : maxValue;
                }
                else
                {
                    maxValue = max;
                }
            }
            else
            {
                // Ordinal positions are 1-based, so four values give the domain 1..4 and an empty
                // dimension gives 1..0.
                value0 = 1;
                value1 = (double)dimension._dimensionValues().Count;

                if (minValue == null || value0 < minValue)
                {
                    minValue = (value0);
                }

                if (maxValue == null || value1 > maxValue)
                {
                    maxValue = (value1);
                }
            }

            return new _DataDomain(minValue, maxValue);
        }
    }
}
