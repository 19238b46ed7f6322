// Copies kept out of the build, moved unchanged from farmltql.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Plot-definition builder registered under the name "cartesian" and the type "line". A caller
    /// reaches it through queryInterface and then calls _buildPlotDefinition with a plot option.
    /// </summary>
    public class _LineCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _LineCartesianPlotPlugin()
        {
            this.name = "cartesian";
            this.type = "line";
            this.priority = 0;
        }
        /// <summary>
        /// Builds a line plot definition only when option.type is exactly "line". Any other type,
        /// including null, returns null. The data schema is looked up in the layout definition by
        /// option.data.
        /// </summary>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == "line")
            {
                return new _LineCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Returns this builder for the name "IPlotDefinitionBuilder" and for a null name. Every
        /// other name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlotDefinitionBuilder" || name == null)
            {
                return this;
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _LineCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        /// <summary>
        /// Both flags go unchanged to _LegendSymbolViewBuilder. By default symbols are hidden and
        /// the symbol style is used.
        /// </summary>
        public _LineCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
        {
        }
    }
}
