/*
 * Registers a "waterfall" plugin with priority 15 that supplies connector-line overlays for
 * waterfall plots. One shared instance is exposed through defaultPlugin, and queryInterface lets
 * callers find it as an IPlugin or IQueryInterface. When asked for an overlay,
 * _buildWaterfallOverlayDefinition walks down the plot's bar and waterfall options. It builds an
 * _ExcelWaterfallConnectLineDefinition only when connectorLines is true, and returns null, meaning
 * no overlay, in every other case.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// excel waterfall插件
    /// </summary>
    public class ExcelWaterfallOverlayPlugin : _DefaultWaterfallOverlayDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance; because the setters are private, its name, type and priority stay as
        /// the constructor set them.
        /// </summary>
        public static readonly ExcelWaterfallOverlayPlugin defaultPlugin = new ExcelWaterfallOverlayPlugin();

        public ExcelWaterfallOverlayPlugin()
        {
            this.name = "excelWaterfallPlugin";
            this.type = "waterfall";
            this.priority = 15;
        }

        private string _name;
        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        private string _type;
        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        private double _priority;
        public double priority {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Any other interface name returns null, which tells the caller this object does not offer
        /// that capability.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IPlugin) ||
                name == nameof(IQueryInterface))
            {
                return this;
            }

            return null;
        }

        public override IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition)
        {
            // Non-waterfall plots, a missing bar option or a missing waterfall option all fall
            // through to the null result.
            if (plotDefinition is IWaterfallPlotDefinition)
            {
                if (plotDefinition._plotConfigOption.bar != null)
                {
                    if (plotDefinition._plotConfigOption.bar.waterfall != null)
                    {
                        // Comparing with true means only an explicit true turns connector lines
                        // on.
                        if (plotDefinition._plotConfigOption.bar.waterfall.connectorLines == true)
                        {
                            var option = this._createWaterfallConnectLineOverlayOption(plotDefinition._plotConfigOption.bar.waterfall);
                            return new _ExcelWaterfallConnectLineDefinition(plotDefinition, option);
                        }
                    }
                }
            }

            return null;
        }
    }
}
