/*
 * Supplies the data behind a linear color legend. It maps a point's aggregated field value through
 * a gradient color scale to a CSS color, and it builds gradients from that scale's range. It also
 * holds the optional minimum, maximum and tick values that the legend initializer and axis view
 * read. Color iterators and value color providers come from the plot definition. The legend query
 * interface resolves to this model only when the legend type is Color.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     */
    public class _ColorLinearPointLegendDataModel : _BaseSingleLegendDataModel<IAggregateNumberFieldEncodingLegendDefinition>, ILinearLegendDataModel, IColorLegend
    {
        /// <summary>
        /// Created with null arguments in the constructor, so the scale has no domain or range
        /// until something configures it.
        /// </summary>
        public ILinearGradientColorScale __linearScale { get; private set; }

        public double? __minimum { get; set; }

        public double? __maximum { get; set; }

        public List<double> __ticks { get; set; }

        public _ColorLinearPointLegendDataModel(IAggregateNumberFieldEncodingLegendDefinition definition)
            : base(definition)
        {
            this.__linearScale = new _LinearGradientColorScale(null, null);
        }

        /// <summary>
        /// The default initializer receives both this model and its definition, so it can fill in
        /// the scale, bounds and ticks.
        /// </summary>
        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _LinearLegendInitializer(this, this._definition);
        }

        /// <summary>
        /// Returns the result of slicing the tick list instead of the stored list itself.
        /// </summary>
        public List<double> _ticks()
        {
            return GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice<double>(this.__ticks);
        }

        /// <summary>
        /// Reads the aggregate of the encoded field for the point using the definition's aggregate
        /// and converts it through the linear scale. Returns null when there is no definition or
        /// the point has no aggregate value.
        /// </summary>
        public IColor _getColorByPoint(IPointView pointView)
        {
            if (this._definition != null)
            {
                var definition = this._definition;
                var fieldDef = definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition();
                var value = pointView._getAggregateValue(fieldDef._getDataField(),
                    definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (value != null)
                {
                    double result = value.Value;
                    return new _CssColor(_linearScale()._scaleValue(result).color);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a gradient at the given degree that spans the scale's color range.
        /// </summary>
        public ILinearGradientColor _linearColor(double degree)
        {
            return _LinearGradientColor._fromDegree(degree, _linearScale()._getRange());
        }

        public double? _minimum()
        {
            return this.__minimum;
        }

        public double? _maximum()
        {
            return this.__maximum;
        }

        /// <summary>
        /// The plot definition's iterator takes precedence, and the plot area view's iterator is
        /// used only when the definition has none.
        /// </summary>
        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            IColorIterator colorIterator = _definition._getPlotDefinition()._getColorIterator();
            if (colorIterator == null)
            {
                colorIterator = plotAreaView._colorIterator;
            }

            return colorIterator;
        }

        public IValueColorProvider _getColorProvider()
        {
            return this._definition._getPlotDefinition()._valueColorProvider;
        }

        public ILinearGradientColorScale _linearScale()
        {
            return this.__linearScale;
        }

        public string _format()
        {
            return this._definition._getFormat();
        }

        /// <summary>
        /// For the legend query name this model answers as itself only when its type is Color. Any
        /// other name or type falls through to the base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == _QueryInterfaceNameDictionary.legendQueryName)
            {
                if (_LegendUtility._isType(this, GrapeCity.DataVisualization.Options.LegendType.Color))
                {
                    return this;
                }
            }

            return base.queryInterface(name);
        }
    }
}
