/*
 * Registers the parallel line plot as a plugin that builds plot definitions. It accepts only
 * options of one plot type whose config is absent or in Cartesian axis mode, and it picks the
 * coordinate-system type from swapAxes. It then keeps the definition only if its parallel value
 * encodings suit the plot; otherwise it returns null and no plot is built. queryInterface exposes
 * the plugin under two interface names.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPlotPlugin : IPlotDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance; the plugin holds no state beyond the name, type and priority fixed in
        /// the constructor.
        /// </summary>
        public static readonly _LineXyParallelPlotPlugin _defaultPlugin = new _LineXyParallelPlotPlugin();

        private string _name;
        public string name { get { return _name; } private set { _name = value; } }

        private string _type;
        public string type { get { return _type; } private set { _type = value; } }

        private double _priority;
        public double priority { get { return _priority; } private set { _priority = value; } }

        public _LineXyParallelPlotPlugin()
        {
            name = dq.j("", 62235);
            type = dq.j("", 58503);
            priority = dp.d(26);
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == dq.j("", 61172))
            {
                // A missing config is treated like Cartesian mode, so it gets the same definition
                // as swapAxes being false.
                if (option.config == null || option.config.axisMode == Options.AxisMode.Cartesian)
                {
                    IParallelPlotDefinition definition = null;
                    if (option.config != null)
                    {
                        // Swapped axes only change the coordinate-system type string; the legend
                        // builder is the same in all three branches, with symbols and symbol style
                        // both off.
                        if (option.config.swapAxes)
                        {
                            definition = new _LineXyParallelPlotDefinition<IPlotListLayoutDefinition>(
                            layoutDefinition,
                            layoutDefinition._findDataSchema(option.data),
                            option,
                            dq.j("", 59113),
                            new _LineXyParallelLegendSymbolViewBuilder(false, false));
                        }
                        else
                        {
                            definition = new _LineXyParallelPlotDefinition<IPlotListLayoutDefinition>(
                            layoutDefinition,
                            layoutDefinition._findDataSchema(option.data),
                            option,
                            dq.j("", 60899),
                            new _LineXyParallelLegendSymbolViewBuilder(false, false));
                        }
                    }
                    else
                    {
                        definition = new _LineXyParallelPlotDefinition<IPlotListLayoutDefinition>(
                            layoutDefinition,
                            layoutDefinition._findDataSchema(option.data),
                            option,
                            dq.j("", 60899),
                            new _LineXyParallelLegendSymbolViewBuilder(false, false));
                    }

                    var parallelValueEncodingDefinitions = definition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                    // No value encodings means there is nothing to plot, so no definition is
                    // returned.
                    if (parallelValueEncodingDefinitions.Length == dp.a(0))
                    {
                        return null;
                    }

                    if (parallelValueEncodingDefinitions.get(dp.a(0)) is IParallelValueEncodingDefinition)
                    {
                        return definition;
                    }

                    // When the first encoding is an aggregate, a category encoding is enough to
                    // accept the definition.
                    if (parallelValueEncodingDefinitions.get(dp.a(0)) is IAggregateValueEncodingDefinition)
                    {
                        if (definition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                        {
                            return definition;
                        }
                    }

                    // Otherwise one aggregate encoding anywhere in the list is enough; if none is
                    // an aggregate and the first is not a parallel value encoding, the result is
                    // null.
                    if (parallelValueEncodingDefinitions.filter(encodingDefinition => encodingDefinition is IAggregateValueEncodingDefinition).Count > dp.a(0))
                    {
                        return definition;
                    }
                    return null;
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Any other name yields null, telling the caller this plugin does not offer that
            // interface.
            if (name == dq.j("", 63174) || name == dq.j("", 61641))
            {
                return this;
            }
            return null;
        }
    }
}
