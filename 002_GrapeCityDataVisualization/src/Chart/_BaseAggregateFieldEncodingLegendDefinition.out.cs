// Copies kept out of the build, moved unchanged from _BaseAggregateFieldEncodingLegendDefinition.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    
    /// <summary>
    /// A bin-field legend definition. It always passes the Color visual type to the base, whatever
    /// legendType it gets.
    /// </summary>
    public class _AggregateBinFieldEncodingLegendDefinition : _BaseAggregateFieldEncodingLegendDefinition<IAggregateBinFieldLegendEncodingDefinition>, IAggregateBinFieldEncodingLegendDefinition
    {
        public _AggregateBinFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, IAggregateBinFieldLegendEncodingDefinition encodingDefinition) : 
        base(plotDefinition, legendType, _LegendVisualType.Color, encodingDefinition) { }

        public IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition() {
            return _encodingDefinition;
        }

        public override ILegendDataModel _createDataModel() { 
            // Bin fields are itemized by value ranges rather than single values.
            return new _RangeDataPointItemizedLegendDataModel(this);
        }

        /// <summary>
        /// The base check must pass first. The other definition must also be a bin-field legend, so
        /// bin legends never merge with other field legends.
        /// </summary>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if(!base._canMergeWith(definition))
            {
                return false;
            }
            if(!(definition is IAggregateBinFieldEncodingLegendDefinition))
            {
                return false;
            }
            return true;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// An itemized legend over a single aggregate data field, also built with the Color visual
    /// type.
    /// </summary>
    public class _ItemizedSingleDataFieldLegendEncodingDefinition :
        _BaseAggregateFieldEncodingLegendDefinition<IAggregateFieldLegendEncodingDefinition>
    { 
        public _ItemizedSingleDataFieldLegendEncodingDefinition(
            IPlotDefinition plotDefinition,
            LegendType legendType,
            IAggregateFieldLegendEncodingDefinition encodingDefinition) : 
        base(plotDefinition, legendType, _LegendVisualType.Color, encodingDefinition) {

        }
        /// <summary>
        /// Color, Shape and BackgroundColor legends all get a value-itemized data model. Any other
        /// legend type gets null, so callers must handle a missing model.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            if(_legendType == LegendType.Color)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            else if(_legendType == LegendType.Shape)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            else if(_legendType == LegendType.BackgroundColor)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            return null;
        }
    }
}
