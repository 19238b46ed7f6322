/*
 * Holds a linear size legend definition together with its size arguments, and creates data models
 * that take minSize and maxSize from those arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSizeLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition, IBelrovanSizeLegendDefinition
    {
        public Options.IBelrovanSizeLegendOption _argumentsOption { get; private set; }

        public _BelrovanSizeLegendDefinition(IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition, Options.IBelrovanSizeLegendOption argumentsOption) : base(plotDefinition, Options.LegendType.Size, _LegendVisualType.Linear, encodingDefinition)
        {
            _argumentsOption = argumentsOption;
        }

        public override ILegendDataModel _createDataModel()
        {
            // _argumentsOption must be non-null here, and each call creates a new model.
            return new _BelrovanSizeLegendDataModel(this, _argumentsOption.minSize, _argumentsOption.maxSize);
        }
    }
}
