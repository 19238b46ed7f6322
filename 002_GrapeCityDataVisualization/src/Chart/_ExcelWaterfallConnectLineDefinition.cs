/*
 * Describes the line that connects the tops of waterfall stacks. It reuses all option handling
 * from _WaterfallConnectLineDefinition and only changes which overlay view gets built, pairing the
 * bar plot view with this definition.
 */
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An overlay definition that describes a waterfall line at the top of each stack.
    /// </summary>
    public class _ExcelWaterfallConnectLineDefinition : _WaterfallConnectLineDefinition
    {
        public _ExcelWaterfallConnectLineDefinition(IPlotDefinition plotDefinition, IWaterfallConnectLineOverlayOption option) : base(plotDefinition, option)
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Only bar cartesian plot views get a connect-line overlay view; for any other plot
            // view kind the method returns null.
            if (plotView is IBarCartesianPlotView)
            {
                return new _ExcelConnectLineWaterfallOverlayView<IBarCartesianPlotView, IWaterfallConnectLineOverlayOption, _ExcelWaterfallConnectLineDefinition>(plotView as IBarCartesianPlotView, this);
            }
            return null;
        }
    }
}
