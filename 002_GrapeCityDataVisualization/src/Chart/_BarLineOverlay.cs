/*
 * Turns a bar-line overlay option into a definition and then into a view. _BarLineOverlayPlugin
 * builds a _BarLineDefinition only for bar cartesian plot definitions. The definition in turn
 * builds a _BarLineCartesianOverlayView only for a bar cartesian plot view with category data, and
 * returns null in every other case.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using F;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarLineDefinition : _BaseOverlayDefinition<IBarLineOverlayOption>
    {
        /// <summary>
        /// Display falls back to onPlot when the option leaves it unset.
        /// </summary>
        public _BarLineDefinition(IPlotDefinition plotDefinition, IBarLineOverlayOption option) :
            base(plotDefinition, option, option.display._toNonNullEnum(OverlayDisplay.onPlot))
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // All four conditions must hold: option type "bar-line", a cartesian plot view, a bar
            // cartesian plot view and a category data model; failing any one of them returns null.
            if (_option.type == "bar-line")
            {
                if (plotView as ICartesianPlotView != null)
                {
                    if (plotView as IBarCartesianPlotView != null)
                    {
                        var bcp = plotView as IBarCartesianPlotView;

                        if (bcp._getCartesianPlotDataModel() as ICartesianCategoryPlotData != null)
                        {
                            return new _BarLineCartesianOverlayView<IBarCartesianPlotView, IBarLineOverlayOption, _BarLineDefinition>(bcp, this);
                        }}}}return null;
        }
    }

    public class _BarLineOverlayPlugin : IOverlayDefinitionBuilder
    {
        public static readonly _BarLineOverlayPlugin _defaultPlugin = new _BarLineOverlayPlugin();

        public _BarLineOverlayPlugin()
        {
            name = "bar-line";
            priority = 0;
            type = "bar-line";
        }

        /// <summary>
        /// A typed bar-line option is used directly. A generic overlay option of type "bar-line" is
        /// rewrapped as a _BarLineOverlayOption built from its raw option, keeping its strict-mode
        /// setting when it has one and passing null otherwise. Non-bar plot definitions get null.
        /// </summary>
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            if(_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition))
            {
                if (option as IBarLineOverlayOption != null)
                {
                    var bo = option as IBarLineOverlayOption;
                    return new _BarLineDefinition(plotDefinition, bo);
                }

                if (option as IOverlayOption != null)
                {
                    var o = option as IOverlayOption;
                    if (o.type == "bar-line")
                    {
                        var strictMode = !(o is IOptionStrictMode) ? null : ((IOptionStrictMode)o)._strictMode;                        
                        return new _BarLineDefinition(plotDefinition, new _BarLineOverlayOption(option.option(), strictMode));
                    }
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Returns this builder for the builder and query interface names, and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "_IOverlayDefinitionBuilder" || name == "_IQueryInterface")
                return this;
            return null;
        }
    }
}
