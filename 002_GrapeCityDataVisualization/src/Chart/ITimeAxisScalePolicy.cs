/*
 * Scale policy for time axes. It computes a data domain from optional minimum and maximum values
 * with optional custom bounds, adjusts a range around an origin, produces tick positions for a
 * unit and date mode, and computes a value range.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITimeAxisScalePolicy:IAxisScalePolicy, IQueryInterface
    {
        IDataDomain calculateMinMax(double? min, double? max,double? customMin = null,double? customMax = null);
        IDataDomain adjustMinMaxByOrigin(double min, double max,double origin);
        /// <summary>
        /// The maximum tick count is nullable, so a caller may pass no tick limit.
        /// </summary>
        List<double> calculateTicks(double min, double max, double unit, DateMode? dateMode, double? avaiableMaxTickCount);
        IDataDomain calculateValueRange(double min, double max);
    }
}
