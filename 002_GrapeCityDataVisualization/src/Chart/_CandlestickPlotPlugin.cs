/*
 * Plugin that turns a plot option of type candlestickPlot into a candlestick plot definition and
 * exposes itself through a string-keyed query interface. The constructor fixes its name, plugin
 * type and priority, whose private setters keep them unchanged afterwards.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _CandlestickPlotPlugin()
        {
            this.name = "candlestick_plot";
            this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // Any other option type yields null, so this builder only answers for candlestick
            // options.
            if (option.type == "candlestickPlot")
            {
                if (option.encodings != null)
                {
                    if (option.encodings.values != null)
                    {
                        // Rewrites the option's value encodings in place into stock value form
                        // before the definition reads them. This step is skipped when the
                        // encodings or their values are null.
                        option.encodings.values = _StockValueEncodingOptionExtension._fromEncodingOption(option.encodings);
                    }
                }

                return new _CandlestickPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
            }
            return null;
        }

        public string name
        {
            get;
            private set;
        }

        public string type
        {
            get;
            private set;
        }

        public double priority
        {
            get;
            private set;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both queried roles resolve to this same instance, and unknown names give null.
            if (name == "plotDefinitionBuilder" || name == "plugin")
            {
                return this;
            }
            return null;
        }
    }
}
