/*
 * Plugs rankflow plots into plot definition building and decides whether a plot option can become
 * one. _buildPlotDefinition runs a chain of checks. The type must be rankflow, and a config must
 * exist with its axis mode unset. A rankflow config must carry rankflow settings, and a generic
 * config must have a type member with a value. The built definition must expose rankflow options,
 * and its first value encoding must be parallel, or aggregate with a category encoding. Each
 * failed check returns null, so another builder can be tried.
 */
using GrapeCity.DataVisualization.Infra;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotPlugin :
        IPlotDefinitionBuilder
    {
        #region constructor



        public _RankflowPlotPlugin()
        {
            this.name = "RankflowPlot";
            this.type = _PredefinedPlotType._Rankflow; 
            this.priority = 21;
        }
        #endregion constructor

        public IPlotDefinition _buildPlotDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            IPlotOption option,
            IPlotDefinitionBuildContext context
        )
        {
            // An axis mode equal to default(AxisMode), the enum's zero value, counts as unset; any
            // other axis mode rejects the plot.
            if (option.type == _PredefinedPlotType._Rankflow && option.config != null && option.config.axisMode == default(AxisMode))
            {
                IPlotConfigOption plotConfigOption = option.config;
                bool isRankFlowPlotConfigOption = plotConfigOption is IRankflowPlotConfigOption;
                if (isRankFlowPlotConfigOption && ((IRankflowPlotConfigOption)plotConfigOption).rankflow == null)
                {
                    return null;
                }

                if (isRankFlowPlotConfigOption == false)
                {
                    var op = plotConfigOption.option();
                    // A generic config needs a raw option whose type member exists and has a
                    // value.
                    if (!op.HasValue || !plotConfigOption.option()._hasMember("type") || !plotConfigOption.option().JsonElementGetProperty("type").HasValue)
                    {
                        return null;
                    }
                }

                // Built on the parallel coordinate system, with a rankflow legend builder that has
                // both symbol flags off.
                _RankflowPlotDefinition<IPlotListLayoutDefinition> table = new _RankflowPlotDefinition<IPlotListLayoutDefinition>(
                    layoutDefinition, 
                    layoutDefinition._findDataSchema(option.data),
                    option,
                    _PredefinedCoordinateSystemType._Parallel,
                    new _RankflowLegendSymbolViewBuilder(false, false)
                );

                // Null when the definition's constructor could not read the config as a rankflow
                // config.
                if (table._getRankflowOption() == null)
                {
                    return null;
                }

                IValueEncodingDefinition[] valueEncodingDefinitions = table._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                // With zero value encodings no rankflow plot is built.
                if (valueEncodingDefinitions.Length == 0)
                {
                    return null;
                }
                // Only the first value encoding decides the kind; any later ones are not checked.
                var valueEncodingDefinition = valueEncodingDefinitions.get(0);
                if (valueEncodingDefinition is IParallelValueEncodingDefinition)
                {
                    return table;
                }
                else if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
                {
                    // An aggregate value encoding is accepted only together with a category
                    // encoding; without one the method falls through to null.
                    if (table._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                    {
                        return table;
                    }
                }
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }


        public IQueryInterface queryInterface(string name)
        {
            // Answers only to these two interface names; any other name gets null.
            if (name == "IPlotDefinitionBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Shared instance; the constructor always sets the same name, type and priority.
        /// </summary>
        public static readonly _RankflowPlotPlugin _defaultPlugin = new _RankflowPlotPlugin();

    }
}
