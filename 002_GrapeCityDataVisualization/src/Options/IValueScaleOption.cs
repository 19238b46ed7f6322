using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Null type leaves the scale type unset.
    /// </summary>
    public interface IValueScaleOption : IOption
    {
        /// scale type for value encoding.
        System.Nullable<ValueScaleType> type { get; set; }

    }
}
