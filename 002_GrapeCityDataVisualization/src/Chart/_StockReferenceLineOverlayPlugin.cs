/*
 * Plugin registered under the name "referenceLine" that builds _StockReferenceLineDefinition
 * objects, but only for candlestick or HLOC plots. A typed IReferenceLineOverlayOption is used
 * directly. A generic IOverlayOption typed "referenceLine" is first wrapped into a
 * _ReferenceLineOverlayOption carrying its strict mode. The static _defaultPlugin supplies the
 * built-in plugin type and priority 1, and queryInterface returns the instance as a builder or
 * plugin.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    /*_ts GrapeCity.DataVisualization.Chart._StockReferenceLineOverlayPlugin*/
    public class _StockReferenceLineOverlayPlugin /*_ts implements IOverlayDefinitionBuilder, IQueryInterface, IPlugin*/ : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        /*_sourceFile C2VisNet/_Plot/_Overlay/_StockReferenceLineOverlayPlugin.ts*/
        public static readonly _StockReferenceLineOverlayPlugin _defaultPlugin = new _StockReferenceLineOverlayPlugin();

        public _StockReferenceLineOverlayPlugin()
        {
            // Same string as the generic option type accepted in _buildOverlayDefinition.
            this.name = "referenceLine";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 1;
        }

        /*_ts public*/ /*_ts*/public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Reference lines of other plot kinds are left to other builders; this one returns
            // null for them.
            if (!_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) && !_HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
            {
                return null;
            }

            // The typed option is tested first, so its type string is never checked.
            if (option is IReferenceLineOverlayOption)
            {
                /*_ts const*/var rlOption = option as IReferenceLineOverlayOption;

                return new _StockReferenceLineDefinition(plotDefinition, rlOption);
            }
            else if (option is IOverlayOption)
            {
                /*_ts const*/var overlayOption = option as IOverlayOption;
                if (overlayOption.type == "referenceLine")
                {
                    /*_ts const strictMode*/
                    var strictMode = (overlayOption as IOptionStrictMode)?._strictMode;

                    return new _StockReferenceLineDefinition(plotDefinition, new _ReferenceLineOverlayOption(option.option(), strictMode));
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
            // Any name other than these two returns null.
            if (name == "IOverlayDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
