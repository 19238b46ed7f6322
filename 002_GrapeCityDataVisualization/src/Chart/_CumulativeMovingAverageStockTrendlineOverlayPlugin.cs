/*
 * Builds the overlay definition for a cumulative moving average trendline, and only for plots that
 * the candlestick or HLOC utilities recognise. A caller gets the builder from queryInterface and
 * then calls _buildOverlayDefinition with the plot definition and the overlay option. A typed
 * cumulative moving average option goes straight into a _StockTrendlineOverlayDefinition. A
 * generic overlay option whose type string matches is first wrapped in a
 * _CumulativeMovingAverageTrendlineOverlayOption. Any other input gives null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CumulativeMovingAverageStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;
        /// <summary>
        /// Name, priority and plugin type are set once here, and the private setters keep them
        /// fixed afterwards.
        /// </summary>
        public _CumulativeMovingAverageStockTrendlineOverlayPlugin()
        {
            name = "cumulativeMovingAverageTrendline";
            priority = 1;
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // The plot kind is checked before the option, so a matching option on any other plot
            // kind still yields null.
            if (!_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) && !_HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
                return null;
            if (option is ICumulativeMovingAverageTrendlineOverlayOption cumulativeMovingAverageTrendlineOverlayOption1)
                return new _StockTrendlineOverlayDefinition(plotDefinition, cumulativeMovingAverageTrendlineOverlayOption1);
            if (option is IOverlayOption overlayOption1 && overlayOption1.type == "cumulativeMovingAverageTrendline")
            {
                // Strict mode is passed on only when the generic option carries it; otherwise null
                // goes with the raw option.
                var strictMode = overlayOption1 is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
                return new _StockTrendlineOverlayDefinition(plotDefinition, new _CumulativeMovingAverageTrendlineOverlayOption(option.option(), strictMode));
            }
            return null;
        }

        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both the short name and the interface name return this same object; any other name
            // returns null.
            if (name == "overlayDefinitionBuilder" || name == "IOverlayDefinitionBuilder")
                return this;
            return null;
        }

        public static readonly _CumulativeMovingAverageStockTrendlineOverlayPlugin _defaultPlugin = new _CumulativeMovingAverageStockTrendlineOverlayPlugin();

    }
}
