/*
 * Lightness legend definition: fixes the visual type to linear and keeps the lightness arguments
 * option, so each data model it creates gets the same lightness bounds.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LightnessLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition
    {
        public _LightnessLegendDefinition(
            IPlotDefinition plotDefinition, LegendType legendType, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition, ILightnessLegendArgumentsOption argumentsOption
            ) : base(plotDefinition, legendType, _LegendVisualType.Linear, encodingDefinition)
        {
            this._argumentsOption = argumentsOption;
        }

        private ILightnessLegendArgumentsOption _argumentsOption_value;

        public ILightnessLegendArgumentsOption _argumentsOption
        {
            get
            {
                return this._argumentsOption_value;
            }
            private set
            {
                this._argumentsOption_value = value;
            }
        }

        /// <summary>
        /// Creates a new data model on every call and passes it this definition and the stored
        /// arguments.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            return new _LightnessLegendDataModel(this, this._argumentsOption);
        }
    }
}
