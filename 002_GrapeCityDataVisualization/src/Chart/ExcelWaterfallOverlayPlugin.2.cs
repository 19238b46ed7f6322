/*
 * Turns a waterfall plot's bar settings into an overlay definition for connecting lines between
 * bars, and exposes itself through name-based interface lookup. The overlay is built only when the
 * plot definition is a waterfall plot and its bar.waterfall option has connectorLines set; in
 * every other case callers get null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class ExcelWaterfallOverlayPlugin : _DefaultWaterfallOverlayDefinitionBuilder
    {
        /// <summary>
        /// Shared instance that callers can use instead of building a new plugin; its name and type
        /// are fixed once by the constructor.
        /// </summary>
        public static readonly ExcelWaterfallOverlayPlugin defaultPlugin = new ExcelWaterfallOverlayPlugin();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public ExcelWaterfallOverlayPlugin()
        {
            name = "@grapecity/dataviz-undefined-excel-waterfall-connecting-lines-plugin";
            type = "";
        }

        /// <summary>
        /// Each nested check guards the next property access, so a missing bar or waterfall section
        /// gives null rather than an exception. When lines are enabled, the base helper turns the
        /// waterfall section into the line option handed to the new definition.
        /// </summary>
        public override IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition)
        {
            if (plotDefinition is IWaterfallPlotDefinition)
            {
                if (plotDefinition._plotConfigOption.bar != null)
                {
                    if (plotDefinition._plotConfigOption.bar.waterfall != null)
                    {
                        if (plotDefinition._plotConfigOption.bar.waterfall.connectorLines)
                        {
                            var option = _createWaterfallConnectLineOverlayOption(plotDefinition._plotConfigOption.bar.waterfall);
                            return new _ExcelWaterfallConnectingLineDefinition(plotDefinition, option);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Answers both to the builder interface name and to this plugin's own name; any other name
        /// returns null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IWaterfallOverlayDefinitionBuilder":
                case "@grapecity/dataviz-undefined-excel-waterfall-connecting-lines-plugin":
                    return this;
            }
            return null;
        }
    }
}
