/*
 * Reduces a list of nullable doubles to one value, using the statistic chosen by the reference
 * line option's aggregate setting and the helpers on Statics. The result is null when the list is
 * null or empty or no aggregate is set. For percentile, the option's arguments choose the
 * inclusive or exclusive variant and supply k.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceLineAggregater
    {
        public static double? aggregate(List<double?> values, IReferenceLineOverlayOption option)
        {
            ReferenceLineAggregate? t = null;
            // A null or empty list skips every aggregate and falls through to return null.
            if (values != null)
            {
                if (values.Count > 0)
                {
                    t = option.aggregate;
                    // An unset aggregate means the option asks for no computed value, so null is
                    // returned.
                    if (t != null)
                    {
                        switch (t)
                        {
                            case ReferenceLineAggregate.sum:
                                return Statics.Sum(values);
                            case ReferenceLineAggregate.max:
                                return Statics.Max(values);
                            case ReferenceLineAggregate.min:
                                return Statics.Min(values);
                            case ReferenceLineAggregate.average:
                                return Statics.Average(values);
                            case ReferenceLineAggregate.median:
                                return Statics.Median(values);
                            case ReferenceLineAggregate.count:
                                return Statics.Count(values);
                            case ReferenceLineAggregate.percentile:
                                // When option.arguments is null, the percentile falls back to the
                                // exclusive variant with k = 0.
                                PercentileType type = (option.arguments != null ? option.arguments.percentileType : PercentileType.exclusive);
                                double k = (option.arguments != null ? option.arguments.k : 0);
                                if (type == PercentileType.inclusive)
                                {
                                    return Statics.PercentileINC(values, k);
                                }
                                else
                                {
                                    return Statics.PercentileEXC(values, k);
                                }
                        }
                    }
                }
            }
            // Reached when values is null or empty, when aggregate is unset, or when its value
            // matches none of the cases.
            return null;
        }
    }
}
