/*
 * Creates Fourier trendline overlay definitions for stock plots, meaning plots that the
 * candlestick or HLOC utility recognises. queryInterface hands out this object as the overlay
 * definition builder. _buildOverlayDefinition then either uses an IFourierTrendlineOverlayOption
 * directly or rebuilds a generic overlay option of type "fourierTrendline" into a
 * _FourierTrendlineOverlayOption from its raw JSON and strict mode. Other inputs produce null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _FourierStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;
        /// <summary>
        /// These values are assigned only here; the private setters keep them constant afterwards.
        /// </summary>
        public _FourierStockTrendlineOverlayPlugin()
        {
            name = "fourierTrendline";
            priority = 1;
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Stock plot check: if neither utility recognises the plot definition, no overlay is
            // built.
            if (!_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) && !_HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
                return null;
            if (option is IFourierTrendlineOverlayOption fourierTrendlineOverlayOption1)
                return new _StockTrendlineOverlayDefinition(plotDefinition, fourierTrendlineOverlayOption1);
            if (option is IOverlayOption overlayOption1 && overlayOption1.type == "fourierTrendline")
            {
                // Strict mode is taken from the generic option when it implements
                // IOptionStrictMode, and is null otherwise.
                var strictMode = overlayOption1 is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
                return new _StockTrendlineOverlayDefinition(plotDefinition, new _FourierTrendlineOverlayOption(option.option(), strictMode));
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
            // Two exact names are accepted; anything else returns null, not an exception.
            if (name == "overlayDefinitionBuilder" || name == "IOverlayDefinitionBuilder")
                return this;
            return null;
        }

        public static readonly _FourierStockTrendlineOverlayPlugin _defaultPlugin = new _FourierStockTrendlineOverlayPlugin();

    }
}
