using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents configuration of shape encoding.
    /// </summary>
    public interface IShapeEncodingOption : IEncodingOption
    {
        /// <summary>
        /// Specifies how the encoded series will be aggregated.
        /// </summary>
        Nullable<Aggregate> aggregate { get; set; }

        /// <summary>
        /// Specifies how to sort the encoding values.
        /// </summary>
        ISortEncodingOption sort { get; set; }
    }
}
