/*
 * Defines a legend that itemizes the names of value fields, backed by an itemized values-name data
 * model. It merges with another legend when the base rules allow it, both belong to the same plot,
 * and the other is also a values-name legend. The two encoding definitions are not compared.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
    * @hidden
    * @private
    */
    public class _ValuesNameEncodingLegendDefinition : _BaseEncodingLegendDefinition<IValuesNameLegendEncodingDefinition>, IValuesNameEncodingLegendDefinition
    {
        public _ValuesNameEncodingLegendDefinition(IPlotDefinition plotDefinition, IValuesNameLegendEncodingDefinition encodingDefinition) : base(
             plotDefinition,
             LegendType.ValuesName,
             LegendVisualType.Query,
             encodingDefinition)
        {
        }
        public IValuesNameLegendEncodingDefinition _getValuesNameLegendEncodingDefinition()
        {
            return _encodingDefinition;
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _ValuesNameDataPointItemizedLegendDataModel(this);
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
                return false;

            // This is a reference comparison against the other legend's plot definition.
            if (_owner != definition._getPlotDefinition())
                return false;

            if (!(definition is IValuesNameEncodingLegendDefinition))
                return false;
            // Beyond the type check, nothing else about the other definition is compared, so any
            // two values-name legends of one plot that pass the base check merge.
            return true;
        }
    }
}
