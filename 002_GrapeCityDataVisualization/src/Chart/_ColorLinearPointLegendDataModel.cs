/*
 * Holds the data for a gradient color legend over an aggregated numeric field: a linear gradient
 * color scale, an optional minimum and maximum, and the tick values. Its default initializer is a
 * _LinearLegendInitializer built from this model and its definition. A point is colored by reading
 * its aggregate value for the legend's field and mapping that value through the scale. The
 * "_ILinearLegendDataModel" query is answered only when the legend type is Color.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorLinearPointLegendDataModel : _BaseSingleLegendDataModel<IAggregateNumberFieldEncodingLegendDefinition>, ILinearLegendDataModel, ILegendDataModel, IQueryInterface, IColorLegend
    {
        #region ILinearLegendDataModel

        /// <summary>
        /// Created with null arguments in the constructor; the setter is private, so only this
        /// class replaces the scale object.
        /// </summary>
        public ILinearGradientColorScale __linearScale { get; private set; }

        public double? __minimum { get; set; }

        public double? __maximum { get; set; }

        public List<double> __ticks { get; set; }

        #endregion

        #region Constructor

        public _ColorLinearPointLegendDataModel(IAggregateNumberFieldEncodingLegendDefinition definition)
            : base(definition)
        {
            __linearScale = new _LinearGradientColorScale(null, null);
        }

        #endregion

        #region _ColorLinearPointLegendDataModel

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _LinearLegendInitializer(this, this._definition);
        }

        #endregion

        #region _ILinearLegendDataModel

        /// <summary>
        /// slice hands back a copy, so callers cannot change the stored tick list through the
        /// result.
        /// </summary>
        public List<double> _ticks()
        {
            return __ticks.slice();
        }

        /// <summary>
        /// Returns null when there is no definition or the point has no aggregate value; otherwise
        /// the scaled color is wrapped as a CSS color.
        /// </summary>
        public IColor _getColorByPoint(IPointView pointView)
        {
            if (this._definition != null)
            {
                var definition = this._definition;
                var value = (double?)pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()
                    ._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (value != null)
                {
                    return new _CssColor(_linearScale()._scaleValue(value.Value).color);
                }
            }

            return null;
        }

        /// <summary>
        /// The gradient's colors come from the current scale range, and the degree sets its angle.
        /// </summary>
        public ILinearGradientColor _linearColor(double degree)
        {
            return _LinearGradientColor._fromDegree(degree, this._linearScale()._getRange());
        }

        public double? _minimum()
        {
            return this.__minimum;
        }

        public double? _maximum()
        {
            return this.__maximum;
        }

        #endregion

        #region IColorLegend

        /// <summary>
        /// The plot definition's own color iterator is used first; the plot area's iterator is used
        /// only when that one is null.
        /// </summary>
        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            return ((ILegendDefinition)this._definition)._getPlotDefinition()._getColorIterator() ?? plotAreaView._colorIterator;
        }

        public IValueColorProvider _getColorProvider()
        {
            return ((ILegendDefinition)_definition)._getPlotDefinition()._valueColorProvider;
        }

        #endregion

        public ILinearGradientColorScale _linearScale()
        {
            return this.__linearScale;
        }

        public string _format()
        {
            return _definition._getFormat();
        }

        /// <summary>
        /// For any other name, or when the legend type is not Color, the base class answers.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_ILinearLegendDataModel")
            {
                if (_LegendUtility._isType(this, LegendType.Color))
                {
                    return this;
                }
            }

            return base.queryInterface(name);
        }
    }
}
