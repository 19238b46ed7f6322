/*
 * Keeps the leading run of legend ranges whose upper limits strictly increase, copying them into a
 * new list. Scanning stops at the first null entry, at an open-ended range, or at a range that
 * breaks the order. An open-ended range has a null or NaN upper limit and is kept only as the last
 * entry after at least one bounded one. A range that breaks the order is reported with the
 * previous limit.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendRangeOptionsValidator : _BaseValidator<List<ILegendRangeOption>>
    {
        public _LegendRangeOptionsValidator(bool strictMode = true) : base(strictMode) { }

        public override List<ILegendRangeOption> validate(List<ILegendRangeOption> ranges, string propName, object instance)
        {
            if (ranges == null)
            {
                return null;
            }
            var rangeOptions = new List<ILegendRangeOption>();
            // Holds the last accepted upper limit. Starting at negative infinity lets any finite
            // first limit be accepted.
            double min = double.NegativeInfinity;
            foreach (var range in ranges)
            {
                if (range == null)
                {
                    // A null entry ends the scan without a report, and later entries are ignored.
                    break;
                }

                if (range.to != null)
                {
                    if (!Functions.isNaN((double)range.to))
                    {
                        if (range.to > min)
                        {
                            rangeOptions.push(range);
                            min = (double)range.to;
                            continue;
                        }
                    }
                }

                // This point is reached when the limit is missing, NaN or not above the previous
                // one. For example, limits 10, 20, null, 30 keep 10, 20 and the open range, and 30
                // is never examined.
                if (rangeOptions.Count > 0)
                {
                    if (range.to == null || Functions.isNaN((double)range.to))
                    {
                        rangeOptions.push(range);
                        break;
                    }
                }
                // Examples: limits 10 then 5 keep 10 and report 5 against 10. A first range with
                // no limit is reported against negative infinity, and the result is an empty list.
                _processError(range, propName, instance, ErrorCode.INVALID_RANGE, min);
                break;
            }
            return rangeOptions;
        }
    }
}
