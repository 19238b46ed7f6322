/*
 * Represents one point of a parallel-coordinates style series, pairing a category value with a
 * dimension value taken from the point's data model. The constructor fixes the shared state once:
 * the category value, the dimension value (zeroed for null or NaN when the plot options ask for
 * it) and a string formatter built from the plot's plugins. Symbol size and shape are resolved
 * through a fallback chain from point style to series styles to plot style, while style options
 * merge series and point settings. The point serves as its own token, identifier and text-format
 * proxy, so data-label and tooltip templates resolve tokens such as categoryValue, dimension and
 * detail against it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Subclasses supply the concrete definition, owning series view and style builder types;
    /// _getLocation returns null here and is virtual so a subclass can provide a position.
    /// </summary>
    public abstract class _BaseParallelPointView<TDefinition, TOwnerView, TStyleBuilder> :
        _BasePointView<TDefinition, TOwnerView, IParallelPointData, TStyleBuilder>,
        IParallelPointView, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy
        where TDefinition : class, IPlotDefinition
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<TDefinition>
        where TStyleBuilder : class, IPointStyleBuilder
    {
        #region factory

        /// <summary>
        /// The category (axis) value this point sits on, used for identity, token lookup and
        /// finding the matching value encoding.
        /// </summary>
        private readonly IParallelCategoryValueModel _categoryValue;
        /// <summary>
        /// Dimension value read from the data model in the constructor, possibly replaced with zero
        /// there, and afterwards only read.
        /// </summary>
        private readonly IDimensionValue _value;
        /// <summary>
        /// Formatter shared by every _DataValueInfo this point creates and handed to the token
        /// proxies.
        /// </summary>
        private readonly IStringFormatting _stringFormatting;

        /// <summary>
        /// The formatter is built before the value is read because it needs only the plot
        /// definition's plugin collection.
        /// </summary>
        public _BaseParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
            : base(seriesView, pointDataModel)
        {
            _categoryValue = categoryValue;
            _stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, _getPlotDefinition()._pluginCollection);
            // A null data model yields a dimension value made of nulls, which the showNulls check
            // below can then turn into zero.
            _value = pointDataModel != null ? pointDataModel._getValue() : new _DimensionValue(null, null, null);
            var plotOption = seriesView._getParallelPlotView()._getPlotDefinition()._plotConfigOption;
            var showNulls = plotOption.showNulls;
            var showNaNs = plotOption.showNaNs;
            // The null test runs first, so the NaN test is only evaluated when the value is not
            // null or showNulls is not ZERO; both branches write zero into the held dimension
            // value object.
            if (showNulls == ShowNulls.ZERO && _value._value() == null)
            {
                _value._updatevalue(0);
            }
            else if (showNaNs == ShowNaNs.ZERO && isNaN(_value._value()))
            {
                _value._updatevalue(0);
            }
        }

        public IParallelSeriesView _getParallelSeriesView()
        {
            return _owner;
        }

        protected bool _getSwapAxes()
        {
            var plotOption = _getParallelSeriesView()._getParallelPlotView()._getPlotDefinition()._plotConfigOption;
            return plotOption.swapAxes;
        }

        /// <summary>
        /// Returns the first symbolSize set, in this order: point internal style, internal series
        /// style, series style, plot style. For example, with no point size and an internal series
        /// size of 8, the result is 8. If none is set, the result is 29.
        /// </summary>
        public override double _getStyleSymbolSize()
        {
            var pointStyle = _internalStyle();
            if (pointStyle != null && pointStyle.symbolSize != null)
            {
                return (double)pointStyle.symbolSize;
            }

            var seriesStyle = _getInternalSeriesStyleOption();
            if (seriesStyle != null && seriesStyle.symbolSize != null)
            {
                return (double)seriesStyle.symbolSize;
            }

            seriesStyle = _getSeriesStyleOption();
            if (seriesStyle != null && seriesStyle.symbolSize != null)
            {
                return (double)seriesStyle.symbolSize;
            }

            var plotStyle = _getPlotDefinition()._plotConfigOption.style;
            if (plotStyle != null && plotStyle.symbolSize != null)
            {
                return (double)plotStyle.symbolSize;
            }
            return 29;
        }

        /// <summary>
        /// Same fallback order as the symbol size, but an empty string counts as unset. The result
        /// is null when no level names a shape, unlike the size, which has a numeric default.
        /// </summary>
        public override string _getStyleSymbolShape()
        {
            var pointStyle = _internalStyle();
            if (pointStyle != null && pointStyle.symbolShape != null && pointStyle.symbolShape != "")
            {
                return pointStyle.symbolShape;
            }

            var seriesStyle = _getInternalSeriesStyleOption();
            if (seriesStyle != null && seriesStyle.symbolShape != null && seriesStyle.symbolShape != "")
            {
                return seriesStyle.symbolShape;
            }

            seriesStyle = _getSeriesStyleOption();
            if (seriesStyle != null && seriesStyle.symbolShape != null && seriesStyle.symbolShape != "")
            {
                return seriesStyle.symbolShape;
            }

            var plotStyle = _getPlotDefinition()._plotConfigOption.style;
            if (plotStyle != null && plotStyle.symbolShape != null && plotStyle.symbolShape != "")
            {
                return plotStyle.symbolShape;
            }

            return null;
        }

        /// <summary>
        /// Starts from the base model and merges the series style option into it, so series-level
        /// settings reach the point's style model.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            var style = base._createStyleModel();

            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(style, _getSeriesStyleOption());

            return style;
        }


        /// <summary>
        /// Data labels get a separate text-format proxy built from the text option's format, while
        /// tooltips below use this point, whose default format is null.
        /// </summary>
        protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, _stringFormatting, this);
            var textFormatProxy = new _PointViewTextFormatProxy(_getTextOption().format, this);
            return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, _stringFormatting, this), this, this);
        }

        /// <summary>
        /// When both exist, a fresh option is filled by merging the series style first and the
        /// point style second. With only one present, that object is returned itself, and with
        /// neither the result is null.
        /// </summary>
        protected override IDataPointStyleOption _buildDataPointStyleOption()
        {
            var seriesStyle = _getParallelSeriesView()._getDataPointStyleOption();
            var pointStyle = _internalStyle();
            if (seriesStyle != null && pointStyle != null)
            {
                var style = new _DataPointStyleOption(null, null);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(style, seriesStyle);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(style, pointStyle);
                return style;
            }

            if (seriesStyle != null)
            {
                return seriesStyle;
            }

            if (pointStyle != null)
            {
                return pointStyle;
            }

            return null;
        }

        /// <summary>
        /// Concatenates category value, detail key, value-encoding identifier and, for aggregate
        /// encodings, the aggregate name, then hashes the text. For example, category "A", no
        /// detail and identifier "v" give "Av" before any aggregate name. A null detail adds
        /// nothing to the string.
        /// </summary>
        protected override string _createIdentityContent()
        {
            var identity = "";
            identity += _getCategoryValue()._getValue();
            identity += _detailValue();
            var valueEncodingDefinition = _valueEncodingDefinition();
            identity += valueEncodingDefinition._getIdentifier();
            if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
            {
                var aggregate = ((IAggregateValueEncodingDefinition)valueEncodingDefinition)._aggregate;
                if (aggregate != null)
                {
                    identity += _EnumUtility._toStringFromAggregate(aggregate.Value);
                }
            }

            // Throws indirectly through _valueEncodingDefinition when no encoding matches this
            // category value.
            return _Utility._hashCode("" + identity);
        }

        /// <summary>
        /// Reads the detail through the owning series view and returns its key, or null when the
        /// series has no detail.
        /// </summary>
        private DataValueType _detailValue()
        {
            var detail = _owner._getDetailValue();
            if (detail != null)
            {
                return detail._key();
            }

            return null;
        }

        /// <summary>
        /// Looks up the value encoding for this point's category among the plot's parallel value
        /// encodings. A missing match raises AssertError with SeriesParallel, which affects
        /// identity creation and the "aggregate" token path.
        /// </summary>
        private IValueEncodingDefinition _valueEncodingDefinition()
        {
            var valueEncodingDefinition = _ParallelPlotUtility._findValueEncodingDefinition
                (_getParallelSeriesView()._getParallelPlotView()._getParallelPlotDefinition()._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions, _getCategoryValue());
            if (valueEncodingDefinition == null)
            {
                throw new AssertError(ErrorCode.SeriesParallel);
            }

            return valueEncodingDefinition;
        }

        public override IPlotView _getPlotView()
        {
            return _owner._getParallelPlotView();
        }

        /// <summary>
        /// The public properties below expose the category value, numeric value and detail key of
        /// the point.
        /// </summary>
        public override IViewModel parent => _getParallelSeriesView();

        public DataValueType dimension => _getCategoryValue()._getValue();

        /// <summary>
        /// Reflects the value after the constructor's null/NaN-to-zero replacement.
        /// </summary>
        public double? value => _getValue()._value();

        public DataValueType detail => _detailValue();

        /// <summary>
        /// Handles only the "label", "value" and "aggregate" paths. Each returns null when the
        /// underlying data is null, and any other path also returns null.
        /// </summary>
        private IValue _getCategoryValueField(string path)
        {
            if (path == "label")
            {
                var label = _getCategoryValue()._getValueDataFieldDefinition()._label;
                if (label != null)
                {
                    return new _DataValueInfo(label, _stringFormatting);
                }

                return null;
            }

            if (path == "value")
            {
                // Uses rawValue rather than the numeric _value(), so the label shows the raw data.
                var value = _getValue().rawValue;
                if (value != null)
                {
                    return new _DataValueInfo(value, _stringFormatting);
                }

                return null;
            }

            if (path == "aggregate")
            {
                var valueEncodingDefinition = _valueEncodingDefinition();
                if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
                {
                    var aggregate = ((IAggregateValueEncodingDefinition)valueEncodingDefinition)._aggregate;
                    if (aggregate != null)
                    {
                        return new _DataValueInfo(_EnumUtility._toStringFromAggregate(aggregate.Value), _stringFormatting);
                    }
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Reads the plot's category encoding and treats it as a single-field definition. "label"
        /// returns the field label and "value" returns this point's category value. Other paths, or
        /// no category encoding, give null.
        /// </summary>
        private IValue _getDimensionField(string path)
        {
            var dimensionDef = _owner._getParallelPlotView()._getParallelPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
            if (dimensionDef != null)
            {
                var def = (ISingleFieldCategoryEncodingDefinition)dimensionDef;
                if (path == "label")
                {
                    var name = def._dataFieldDefinition._label;
                    if (name != null)
                    {
                        return new _DataValueInfo(name, _stringFormatting);
                    }

                    return null;
                }

                if (path == "value")
                {
                    var value = _getCategoryValue();
                    if (value != null)
                    {
                        return new _DataValueInfo(value._getValue(), _stringFormatting);
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the detail from the series data model rather than the series view used by
        /// _detailValue. "label" needs the detail to carry a definition, and "value" returns the
        /// detail key.
        /// </summary>
        private IValue _getDetailField(string path)
        {
            var detail = _owner._getParallelSeriesDataModel()._getDetailValue();
            if (detail != null)
            {
                if (detail._definition() != null)
                {
                    if (path == "label")
                    {
                        var label = detail._definition()._dataFieldDefinition._label;
                        if (label != null)
                        {
                            return new _DataValueInfo(label, _stringFormatting);
                        }

                        return null;
                    }

                    if (path == "value")
                    {
                        var value = detail._key();
                        if (value != null)
                        {
                            return new _DataValueInfo(value, _stringFormatting);
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null token gives null. categoryValue, dimension and detail receive only the first
        /// segment of the path, so "label.text" becomes "label". Color, shape and size helpers
        /// receive the full path. Unknown tokens return null.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            var subPath = ArrayExtension.get(StringExtension.split(path, "."), 0);
            if (token == "categoryValue")
            {
                return _getCategoryValueField(subPath);
            }

            if (token == "color")
            {
                return _PointViewTokenProxyUtility._getColorFieldProperty(this, _stringFormatting, path);
            }

            if (token == "shape")
            {
                return _PointViewTokenProxyUtility._getShapeFieldProperty(this, _stringFormatting, path);
            }

            if (token == "size")
            {
                return _PointViewTokenProxyUtility._getSizeFieldProperty(this, _stringFormatting, path);
            }

            if (token == "dimension")
            {
                return _getDimensionField(subPath);
            }

            if (token == "detail")
            {
                return _getDetailField(subPath);
            }

            return null;
        }

        /// <summary>
        /// This proxy supplies no default format or format type, so tooltip text relies on formats
        /// found elsewhere in the template.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            return null;
        }
        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }

        /// <summary>
        /// Identifier lookup is passed to the shared point-view utility with this point as the
        /// source.
        /// </summary>
        public object getIdentifierValue(string identifier)
        {
            return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
        }

        /// <summary>
        /// Answers "parallelPointView" with this instance and passes every other name to the base
        /// view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "parallelPointView")
                return this;

            return base.queryInterface(name);
        }

        public virtual IPoint _getLocation()
        {
            return null;
        }

        /// <summary>
        /// The accessors below return the constructor-set fields or forward to the owning series
        /// view without caching.
        /// </summary>
        public IParallelCategoryValueModel _getCategoryValue()
        {
            return _categoryValue;
        }

        public IDimensionValue _getValue()
        {
            return _value;
        }

        public ISeriesStyleOption _getSeriesStyleOption()
        {
            return _owner._getSeriesStyleOption();
        }

        public IDataPointStyleOption _getInternalSeriesStyleOption()
        {
            return _owner._getInternalSeriesStyleOption();
        }

        public IColor _getSeriesColor()
        {
            return _owner._getSeriesColor();
        }
        #endregion
    }

}
