using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// the connecting line of data label for pie option.
    /// </summary>
    public interface IRoundLayoutDataLabelForPieConnectingLineOption : IStyleOption
    {
        /// <summary>
        /// length of the connecting line.
        /// </summary>
        Nullable<double> length { get; set; }

        /// <summary>
        /// the extended length of the connecting line.
        /// </summary>
        Nullable<double> length2 { get; set; }
    }
}
