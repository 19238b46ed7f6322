using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the LightnessLegendDefinition Class
    /// </summary>
    public class LightnessLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition
    {
        /// <summary>
        /// Gets _argumentsOption
        /// </summary>
        public ILightnessLegendArgumentsOption _argumentsOption { get; private set; }

        /// <summary>
        /// Initializes a new instance of the LightnessLegendDefinition class
        /// </summary>
        /// <param name="plotDefinition">Specifies the plot definition</param>
        /// <param name="legendType">Specifies the legend type</param>
        /// <param name="encodingDefinition">Specifies the encoding definition</param>
        /// <param name="argumentsOption">Specifies the argument option</param>
        public LightnessLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition, ILightnessLegendArgumentsOption argumentsOption)
            :base(plotDefinition, legendType, _LegendVisualType.Linear, encodingDefinition)
        {
            this._argumentsOption = argumentsOption;
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _LightnessLegendDataModel(this, this._argumentsOption);
        }
    }
}
