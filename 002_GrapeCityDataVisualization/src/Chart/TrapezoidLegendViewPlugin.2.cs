/*
 * Builds a trapezoid legend view, but only for a legend that is available, is of the color type
 * and is backed by a linear size data model. Any other legend returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class TrapezoidLegendViewPlugin : ILegendViewBuilder, IQueryInterface, IPlugin
    {
        public static readonly TrapezoidLegendViewPlugin defaultPlugin = new TrapezoidLegendViewPlugin();
        public TrapezoidLegendViewPlugin()
        {
            this.name = "_trapezoidlegendview";
            this.type = "ptr";
            this.priority = 15.0;
        }

        public ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            if (legend._getAvailable())
            {
                if (_LegendUtility._isType(legend, LegendType.Color))
                {
                    // Both the color-type check and the data model check must pass, so a color
                    // legend backed by another model still yields null.
                    if (legend is ILinearSizeLegendDataModel)
                        return new _TrapezoidLegendView(plotAreaView, legend as ILinearSizeLegendDataModel);
                }
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Only the plugin and policy manager names are answered, with this instance.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "PluginManager" || name == "PolicyManager")
                return this;

            return null;
        }
    }
}
