/*
 * Registers the lineXyParallel plot plugin and decides whether a plot option becomes a parallel
 * line plot definition. Only a line option in Cartesian mode is considered. The horizontal
 * coordinate system is used when swapAxes is true, and the vertical one otherwise. The first value
 * encoding then settles the result. A parallel encoding is accepted outright. An aggregate
 * encoding is accepted only when the parallel config and a category encoding both exist. Every
 * other case returns null.
 */
using System.Security.Cryptography;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPlotPlugin : IPlotDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// expose as public object
        /// </summary>
        public static readonly _LineXyParallelPlotPlugin _defaultPlugin = new _LineXyParallelPlotPlugin();
        /// <summary>
        /// constructor method
        /// </summary>
        public _LineXyParallelPlotPlugin()
        {
            this.name = "lineXyParallel";
            this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            this.priority = 1.2d;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// query interface method.
        /// </summary>
        /// <param name="name">The interface name.</param>
        /// <returns>The interface object, or null</returns>
        public IQueryInterface queryInterface(string name)
        {
            // Both the generic builder name and the line-chart-specific name return this instance,
            // so one object serves either lookup; any other name yields null.
            if (name == "plotDefinitionBuilder" || name == "plotDefinitionBuilder.lineChart.xyParallel")
            {
                return this;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// build plot definition here，generate a PlotDefinition object for current Plot
        /// </summary>
        /// <param name="layoutDefinition">The layout definition object.</param>
        /// <param name="option">The plot option object.</param>
        /// <param name="context">The context.</param>
        /// <returns>The PlotDefinition object or null.</returns>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // A missing config counts as Cartesian, so a line option with no config passes this
            // check.
            if (option.type == "line" && (option.config == null || option.config.axisMode == Options.AxisMode.Cartesian))
            {
                // Both branches build the same definition type with the same legend builder flags
                // (false, false); only the coordinate system type differs.
                IParallelPlotDefinition parallelPlotDefinition = option.config != null && option.config.swapAxes == true ?
                    new _LineXyParallelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, _XyParallelCoordinateSystemTypes._horizontalType, new _LineXyParallelLegendSymbolViewBuilder(false, false)) :
                    new _LineXyParallelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, _XyParallelCoordinateSystemTypes._verticalType, new _LineXyParallelLegendSymbolViewBuilder(false, false));
                var allValueEncodings = parallelPlotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                // With no value encodings there is no first encoding to inspect, so no definition
                // is returned.
                if (allValueEncodings.Length == 0)
                {
                    return null;
                }
                var firstValueEncoding = allValueEncodings.get(0);
                if (firstValueEncoding is IParallelValueEncodingDefinition)
                {
                    return parallelPlotDefinition;
                }
                else if (firstValueEncoding is IAggregateValueEncodingDefinition)
                {
                    // For example, an aggregate first encoding with a non-null parallel setting
                    // but no category encoding still returns null.
                    if (parallelPlotDefinition._getParallelPlotConfigOption() != null && parallelPlotDefinition._getParallelPlotConfigOption().parallel != null && parallelPlotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                    {
                        return parallelPlotDefinition;
                    }
                }
                return null;
            }
            else
            {
                return null;
            }
        }
    }
}
