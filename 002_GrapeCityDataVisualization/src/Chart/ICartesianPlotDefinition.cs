/*
 * Definition of a Cartesian plot that combines legend, palette, encoding, axis swap, axis mode and
 * curve style capabilities.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotDefinition : IPlotDefinition,
        IWithLegendOptionPicker, IWithPaletteColorProvider, IWithEncodingsDefinition<ICartesianEncodingsDefinition>,
        IWithSwapAxes,IWithAxisMode,IWithCurveSegmentStylePolicy
    {
        /// <summary>
        /// Uses this namespace's own IComparer, whose compare result is a double rather than an
        /// int.
        /// </summary>
        IComparer<IView> _visualViewOrderComparer{get;}
    }
}
