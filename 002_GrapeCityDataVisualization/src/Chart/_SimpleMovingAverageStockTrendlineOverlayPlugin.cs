/*
 * Plugin that builds simple moving average trendline definitions for candlestick and HLOC plots.
 * Any other plot returns null. A ready ISimpleMovingAverageTrendlineOverlayOption is passed
 * straight to _StockTrendlineOverlayDefinition. A generic IOverlayOption whose type is
 * "simpleMovingAverageStockTrendline" is first rebuilt as a
 * _SimpleMovingAverageTrendlineOverlayOption from its raw option and strict mode. The shared
 * _defaultPlugin exposes the name, the built-in plugin type and priority 1, and queryInterface
 * answers for the builder and plugin interfaces only.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /*_ts GrapeCity.DataVisualization.Chart._SimpleMovingAverageStockTrendlineOverlayPlugin*/
    public class _SimpleMovingAverageStockTrendlineOverlayPlugin/*_ts implements IOverlayDefinitionBuilder, IQueryInterface, IPlugin*/ : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /*_sourceFile C2VisNet/_Plot/_Overlay/_SimpleMovingAverageStockTrendlineOverlayPlugin.ts*/
        public static readonly _SimpleMovingAverageStockTrendlineOverlayPlugin _defaultPlugin = new _SimpleMovingAverageStockTrendlineOverlayPlugin();

        public _SimpleMovingAverageStockTrendlineOverlayPlugin()
        {
            // Matches the type string accepted for generic options below.
            this.name = "simpleMovingAverageStockTrendline";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 1;
        }

        /*_ts public*/ /*_ts*/public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // A plot of either stock kind passes; everything else is rejected before the option is
            // examined.
            if (!_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) && !_HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
            {
                return null;
            }

            // Checked before IOverlayOption, so a typed option wins even if its type string
            // differs.
            if (option is ISimpleMovingAverageTrendlineOverlayOption)
            {
                /*_ts const*/var pOption = option as ISimpleMovingAverageTrendlineOverlayOption;

                return new _StockTrendlineOverlayDefinition(plotDefinition, pOption);
            }
            else if (option is IOverlayOption)
            {
                /*_ts const*/var overlayOption = option as IOverlayOption;
                // Other type strings, and options that are neither typed nor IOverlayOption, end
                // at the final null.
                if (overlayOption.type == "simpleMovingAverageStockTrendline")
                {
                    /*_ts const strictMode*/
                    var strictMode = (overlayOption as IOptionStrictMode)?._strictMode;

                    return new _StockTrendlineOverlayDefinition(plotDefinition, new _SimpleMovingAverageTrendlineOverlayOption(option.option(), strictMode));
                }
            }

            return null;
        }

        /*_ts public readonly*/
        public string name { get; private set; }

        /*_ts public readonly*/
        public string type { get; private set; }

        /*_ts public readonly*/
        public double priority { get; private set; }

        /*_ts public*/ /*_ts*/public IQueryInterface queryInterface(string name)
        {
            // Exact string comparison; any other interface name, including "IQueryInterface",
            // returns null.
            if (name == "IOverlayDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
