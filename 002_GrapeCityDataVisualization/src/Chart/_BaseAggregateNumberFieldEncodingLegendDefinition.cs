/*
 * Number-valued aggregate legends choose which legend data model to build. Configured ranges take
 * priority, then a linear-segmented visual, and otherwise one item per value. The color variant
 * can turn a segmented legend into plain color items when gradients are switched off. The range
 * variant is always a size legend with a color visual and merges only with other size legends.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AggregateNumberFieldEncodingLegendDefinition :
        _BaseAggregateFieldEncodingLegendDefinition<IAggregateNumberFieldLegendEncodingDefinition>, 
        IAggregateNumberFieldEncodingLegendDefinition
    {

        public _AggregateNumberFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition,
            LegendType legendType,
            _LegendVisualType legendVisualType,
            IAggregateNumberFieldLegendEncodingDefinition encodingDefinition) : 
        base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {

        }

        public IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition()
        {
            return this._encodingDefinition;
        }

        /// <summary>
        /// The order decides the model. A legend option that carries ranges always gives range
        /// items, even when the visual type is LinearSegemented. Only without ranges does the
        /// visual type choose between the linear model and value items.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            var legendOption = this._getLegendOption();

            if(!(legendOption is null))
            {
                if(!(legendOption.ranges is null))
                {
                    return new _RangeDataPointItemizedLegendDataModel(this);
                }
            }
            if(this._getVisualType() == _LegendVisualType.LinearSegemented) {
                return new _ColorLinearPointLegendDataModel(this);
            }
            
            return new _ValueDataPointItemizedLegendDataModel(this);
        }       
    }

    public class _ColorAggregateNumberFieldEncodingLegendDefinition: _AggregateNumberFieldEncodingLegendDefinition
    {

        public _ColorAggregateNumberFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition,
            LegendType legendType,
            _LegendVisualType legendVisualType,
            IAggregateNumberFieldLegendEncodingDefinition encodingDefinition) :
        base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {

        }

        /// <summary>
        /// Uses the same decision order as the base class. `_getVisualType` here goes through the
        /// override below, so a disabled gradient makes the legend fall through to value items.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            var legendOption = this._getLegendOption();

            if(!(legendOption is null))
            {
                if(!(legendOption.ranges is null))
                {
                    return new _RangeDataPointItemizedLegendDataModel(this);
                }
            }
            if(this._getVisualType() == _LegendVisualType.LinearSegemented) {
                return new _ColorLinearPointLegendDataModel(this);
            }
            
            return new _ValueDataPointItemizedLegendDataModel(this);
        }  

        /// <summary>
        /// Only LinearSegemented can be changed. It becomes Color when the legend option has a
        /// gradient object whose `enabled` is false. A missing option or missing gradient keeps
        /// LinearSegemented, and any other base type is returned unchanged.
        /// </summary>
        public override _LegendVisualType _getVisualType()
        {
            var _visualType = base._getVisualType();
            switch(_visualType)
            {
                case _LegendVisualType.LinearSegemented:
                    {
                        var _legendOption = this._getLegendOption();
                        if(!(_legendOption is null) && !(_legendOption.gradient is null) && !_legendOption.gradient.enabled)
                        {
                            return _LegendVisualType.Color;
                        }
                    }
                    break;
            }
            return _visualType;
        }           
    }

    public class _RangeAggregateNumberFieldEncodingLegendDefinition :
        _AggregateNumberFieldEncodingLegendDefinition,
        IRangeAggregateNumberFieldEncodingLegendDefinition
    {

        /// <summary>
        /// The legend type and visual type are fixed here rather than taken from the caller.
        /// </summary>
        public _RangeAggregateNumberFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition,
            IAggregateNumberFieldLegendEncodingDefinition encodingDefinition) : 
        base(plotDefinition, LegendType.Size, _LegendVisualType.Color, encodingDefinition)
        {

        }

        /// <summary>
        /// Always builds range items, whatever the legend option or visual type.
        /// </summary>
        public override ILegendDataModel _createDataModel() 
        { 
            return new _RangeDataPointItemizedLegendDataModel(this); 
        }

        /// <summary>
        /// Besides the aggregate checks, the other definition must also be a Size legend, and that
        /// matches the type this class always uses.
        /// </summary>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if(!base._canMergeWith(definition))
            {
                return false;
            }

            if(definition._legendType != LegendType.Size)
            {
                return false;
            }

            return true;
        }

    }

}
