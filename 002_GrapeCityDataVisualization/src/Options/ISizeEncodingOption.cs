using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// size option.
    /// </summary>
    public interface ISizeEncodingOption : IEncodingOption
    {
        /// <summary>
        /// configure the aggregate type of the size encoding.
        /// </summary>
        Nullable<Aggregate> aggregate { get; set; }

        /// <summary>
        /// configure the sort of the size option.
        /// </summary>
        ISortEncodingOption sort { get; set; }
    }
}
