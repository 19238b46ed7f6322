/*
 * Plugin that builds a weighted moving average trendline overlay for stock plots. Its name, plugin
 * type and priority are fixed in the constructor and are read-only from outside. A shared default
 * instance is provided. The builder only acts on candlestick or HLOC plot definitions and returns
 * null for any other plot or option. queryInterface answers for the overlay builder interface and
 * for its own name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _WeightedMovingAverageStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _WeightedMovingAverageStockTrendlineOverlayPlugin()
        {
            // This name is also the overlay type string matched in _buildOverlayDefinition and one
            // of the names that queryInterface accepts, so the three must stay the same.
            name = "weightedMovingAverageTrendlineOverlay";
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            priority = 1;
        }
        public static readonly _WeightedMovingAverageStockTrendlineOverlayPlugin _defaultPlugin = new _WeightedMovingAverageStockTrendlineOverlayPlugin();
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, Options.IOption option, Options.IConfigPluginOption pluginOption)
        {
            // Any plot that is neither candlestick nor HLOC gets null, so the overlay is ignored
            // rather than drawn there.
            if (_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) || _HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
            {
                // A typed option is used as given; otherwise a generic overlay option whose type
                // matches is wrapped in a typed option below.
                Options.IWeightedMovingAverageTrendlineOverlayOption stockTrendlineOption = option as Options.IWeightedMovingAverageTrendlineOverlayOption;
                if (stockTrendlineOption != null)
                {
                    return new _StockTrendlineOverlayDefinition(plotDefinition, stockTrendlineOption);
                }
                Options.IOverlayOption overlayOption = option as Options.IOverlayOption;
                if (overlayOption != null && overlayOption.type == "weightedMovingAverageTrendlineOverlay")
                {
                    // The strict-mode flag is carried over when the option supports it and is null
                    // otherwise, so the rebuilt option behaves like the original.
                    bool? strictOption = (option as IOptionStrictMode)?._strictMode;
                    return new _StockTrendlineOverlayDefinition(plotDefinition, new Options._WeightedMovingAverageTrendlineOverlayOption(option.option(), strictOption));
                }
            }
            return null;

        }

        private string _name;
        public string name
        {
            get { return _name; }
            private set { _name = value; }
        }
        private string _type;
        public string type
        {
            get { return _type; }
            private set { _type = value; }
        }
        private double _priority;
        public double priority
        {
            get { return _priority; }
            private set { _priority = value; }
        }
        /// <summary>
        /// Returns this plugin for either accepted name and null for any other, including names
        /// that differ only in case.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IOverlayDefinitionBuilder" ||
                name == "weightedMovingAverageTrendlineOverlay")
            {
                return this;
            }
            return null;
        }
    }
}
