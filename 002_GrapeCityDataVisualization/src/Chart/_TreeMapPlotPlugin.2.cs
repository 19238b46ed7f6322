/*
 * Builds tree map plots in two steps. The plugin turns a plot option whose type is "treeMap" into
 * a definition bound to the data schema that the layout finds for the option's data. The
 * definition later creates a tree map plot view from hierarchical plot data. Other option types
 * and non-hierarchical data both yield null, so neither step produces anything outside that case.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TreeMapPlotDefinition<TOwner> : _BaseHierarchicalPlotDefinition<TOwner> where TOwner : ILayoutDefinition
    {
        /// <summary>
        /// Passes null as the last base argument, and the definition keeps no state of its own.
        /// </summary>
        public _TreeMapPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option)
            : base(layoutDefinition, schema, option, null)
        {
        }

        /// <summary>
        /// Data that is not IHierarchicalPlotData gives null instead of a view. The new view
        /// receives this definition as its own.
        /// </summary>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (plotData is IHierarchicalPlotData hierarchicalPlotData)
            {
                return new _TreeMapPlotView<IPlotListLayoutView>(ownerView, this, hierarchicalPlotData);
            }
            return null;
        }

        /// <summary>
        /// Returns the same string that the plugin matches against option.type.
        /// </summary>
        public override string _getType()
        {
            return "treeMapPlot";
        }

        public override string _getCoordinateSystemType()
        {
            return "cartesian";
        }
    }

    public class _TreeMapPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly _TreeMapPlotPlugin _defaultPlugin = new _TreeMapPlotPlugin();

        public _TreeMapPlotPlugin()
        {
            this.name = "DataVisualization._plugin.base._treeMapPlot";
            this.type = "plotDefinition.builder";
            this.priority = 0.0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// The type check is an exact, case-sensitive string comparison. The schema returned by
        /// _findDataSchema is handed to the definition without a check.
        /// </summary>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == "treeMap")
            {
                var schema = layoutDefinition._findDataSchema(option.data);
                return new _TreeMapPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, schema, option);
            }
            return null;
        }

        /// <summary>
        /// Any name other than these two returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "unreadable.queryInterface.treeMapPlot.1" || name == "unreadable.queryInterface.treeMapPlot.2")
            {
                return this;
            }
            return null;
        }
    }
}
