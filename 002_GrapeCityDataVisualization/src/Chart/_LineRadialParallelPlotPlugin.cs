/*
 * Registers the line radial parallel plot as a plot definition builder. The shared default
 * instance reports its name, the parallel line plot type and priority -1, and it answers interface
 * queries for the builder and plugin names. Building happens in two steps. First a definition is
 * created for parallel line options, with a legend symbol builder that hides symbols but uses the
 * symbol style. That definition is kept only when its first parallel value encoding qualifies.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParallelPlotPlugin : IPlotDefinitionBuilder
    {
        public _LineRadialParallelPlotPlugin()
        {
            name = "LineRadialParallelPlot";
            type = PlotTypes.parallelLine;
            priority = -1;
        }

        public static readonly _LineRadialParallelPlotPlugin _defaultPlugin = new _LineRadialParallelPlotPlugin();

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == PlotTypes.parallelLine)
            {
                var plotDefinition=new _LineRadialParallelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, CoordinateSystemDefinitionTypes.parallel
                    ,
                                            new _LineRadialParallelLegendSymbolViewBuilder

                                            (showSymbols: false,
                       useSymbolStyle: true

                                            ));
                var encodings = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                // When this check fails, the new definition is discarded and null is returned,
                // just as for any other option type.
                if (encodings != null && encodings.Count > 0
                     && encodings[0] is IParallelValueEncodingDefinition)
                {
                    return plotDefinition;
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IPlotDefinitionBuilder) || name == _BuiltinQueryInterfaceNames._pluginQueryInterfaceName)
                return this;
            return null;
        }
    }
}
