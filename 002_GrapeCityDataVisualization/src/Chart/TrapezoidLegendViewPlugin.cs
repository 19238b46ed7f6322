/*
 * Supplies the trapezoid legend as a legend-view plugin: the builder returns a
 * _TrapezoidLegendView only when the legend data model qualifies, and returns null otherwise.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class TrapezoidLegendViewPlugin : ILegendViewBuilder, IQueryInterface, IPlugin
    {
        public static readonly TrapezoidLegendViewPlugin defaultPlugin = new TrapezoidLegendViewPlugin();

        public TrapezoidLegendViewPlugin()
        {
            this.name = "anychart.legendView.trapezoidLegendView";
            this.type = _BuildInLegendViewBuilderCollection._pluginType;
            this.priority = 15.0;
        }

        public ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            // All three checks must pass: the legend must be available, of Size type, and
            // implement ILinearSizeLegendDataModel, because the view takes that model; a Size
            // legend backed by any other model gets null.
            if (legend._getAvailable() && _LegendUtility._isType(legend, LegendType.Size) && legend is ILinearSizeLegendDataModel)
            {
                return new _TrapezoidLegendView(plotAreaView, legend as ILinearSizeLegendDataModel);
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Either lookup name returns this plugin itself; any other name yields null.
            if (name == "manipulationApi" || name == "api")
            {
                return this;
            }
            return null;
        }
    }
}
