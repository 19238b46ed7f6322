using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Null period leaves the averaging window unset.
    /// </summary>
    public interface IWeightedMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// Use the WMA value of the specified period to fit the trend line.
        System.Nullable<double> period { get; set; }

    }
}
