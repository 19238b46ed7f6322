/*
 * Reduces the data values of a reference line to one number, according to the aggregate kind in
 * its overlay option, using the `_Statics` helpers.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// 参考线辅助类
    /// </summary>
    public class _ReferenceLineAggregater
    {

        /// <summary>
        /// Returns null when `values` is null or empty, or when `option.aggregate` is null or a
        /// kind the switch does not list; otherwise it returns the helper's result.
        /// </summary>
        public static double? aggregate(List<double?> values, IReferenceLineOverlayOption option)
        {
            ReferenceLineAggregate? aggregate = default(ReferenceLineAggregate?);
            if (values != null)
            {
                if (values.Count > 0)
                {
                    if (!aggregate.HasValue)
                    {
                        aggregate = option.aggregate;
                        switch (aggregate)
                        {
                            case ReferenceLineAggregate.Sum:
                                return _Statics.Sum(values);
                            case ReferenceLineAggregate.Max:
                                return _Statics.Max(values);
                            case ReferenceLineAggregate.Min:
                                return _Statics.Min(values);
                            case ReferenceLineAggregate.Average:
                                return _Statics.Average(values);
                            case ReferenceLineAggregate.Median:
                                return _Statics.Median(values);
                            case ReferenceLineAggregate.Count:
                                return _Statics.Count(values);
                            case ReferenceLineAggregate.Percentile:
                                // With no `arguments`, the percentile type is null and `k` is
                                // taken as 0.
                                PercentileType? percentileType = ((option.arguments != null) ? (PercentileType?)option.arguments.percentileType : null);
                                var percent = ((option.arguments != null) ? option.arguments.k : 0);
                                // Only an explicit Inclusive type selects the inclusive
                                // percentile; Exclusive, null or any other value uses the
                                // exclusive one.
                                if (percentileType == PercentileType.Inclusive)
                                    return _Statics.PercentileINC(values, percent);
                                return _Statics.PercentileEXC(values, percent);
                        }
                    }
                }
            }

            return null;
        }
    }
}
