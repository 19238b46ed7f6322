/*
 * Merged legend for linear colour legends. It keeps its own linear gradient colour scale, created
 * with null arguments, and min, max and tick values that are set from outside. Format, colour
 * provider and point colours are all read from the first merged definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedLinearLegendDataModel : _MergedLegendDataModel, ILinearLegendDataModel
    {
        private ILinearGradientColorScale __linearScale1;
        public ILinearGradientColorScale __linearScale
        {
            get => __linearScale1;
            private set => __linearScale1 = value;
        }
        public double? __minimum { get; set; }
        public double? __maximum { get; set; }
        public List<double> __ticks { get; set; }

        public _MergedLinearLegendDataModel(ILegendDataModel a, ILegendDataModel b) : base(a, b)
        {
            __linearScale = new _LinearGradientColorScale(null, null);
        }

        /// <summary>
        /// The degree is resolved against the range of this model's own scale.
        /// </summary>
        public ILinearGradientColor _linearColor(double degree)
        {
            return _LinearGradientColor._fromDegree(degree, _linearScale()._getRange());
        }

        public ILinearGradientColorScale _linearScale()
        {
            return __linearScale;
        }

        /// <summary>
        /// Returns a copy so callers cannot change the stored ticks; __ticks must be assigned
        /// before this is called.
        /// </summary>
        public List<double> _ticks()
        {
            return __ticks.slice();
        }

        public string _format()
        {
            return _definitions.get(0)._getFormat();
        }

        public IValueColorProvider _getColorProvider()
        {
            return _definitions.get(0)._getPlotDefinition()._valueColorProvider;
        }

        /// <summary>
        /// Only an aggregate number field definition yields a colour: the point's aggregate for
        /// that field is mapped through the scale, and a missing value or any other definition
        /// gives null.
        /// </summary>
        public IColor _getColorByPoint(IPointView pointView)
        {
            if (_definitions.get(0) is IAggregateNumberFieldEncodingLegendDefinition f)
            {
                double? Value = pointView._getAggregateValue(f._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), f._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (Value != null)
                {
                    return new _CssColor(_linearScale()._scaleValue(Value.Value).color);
                }
                return null;
            }
            return null;
        }
    }
}
