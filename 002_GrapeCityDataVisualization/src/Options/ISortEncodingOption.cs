using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// sort option.
    /// </summary>
    public interface ISortEncodingOption : IEncodingOption
    {
        /// <summary>
        /// configure the order of the sort encoding.
        /// </summary>
        OrderType order { get; set; }

        /// <summary>
        /// configure the aggregate type of the sort encoding.
        /// </summary>
        Nullable<Aggregate> aggregate { get; set; }
    }
}
