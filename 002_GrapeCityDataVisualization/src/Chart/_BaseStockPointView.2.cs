/*
 * Presents one stock-chart data point that carries high, low, open and close prices, and decides
 * how it is styled, culled, hit-tested and described in labels and tooltips. A point counts as
 * "alternate" when its open is below its close, and this flag drives both the choice of style
 * builder and how the final style model is built. Label and tooltip templates reach the point's
 * values through getTokenValue, which sends each token name to a private handler that turns one
 * path into a formatted value. Drawing is handed to a pipeline built around this view, while _draw
 * itself does nothing here.
 */
#nullable disable
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseStockPointView<TOwnerView> : _BaseCartesianPointView<ICartesianPlotDefinition, TOwnerView, IStockValuePointData, IPointStyleBuilder>, IStockPointView, IWithAltStyleOption, IDisplayable where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Created once per view with this view as its source; _drawView flushes it on every draw,
        /// so the pipeline must exist before the first render.
        /// </summary>
        protected readonly _DisplayablePipeLine _drawablePipeline;
        public _BaseStockPointView(TOwnerView plotView, IStockValuePointData data, int index)
            : base(plotView, data, index)
        {
            this._drawablePipeline = new _DisplayablePipeLine(this);
        }

        /// <summary>
        /// Chooses one of three builders. An alternate point uses the original-alt builder when the
        /// plot config defines altStyle, and the plain alt builder when it does not; any other
        /// point uses the regular stock builder. Example: open 10 and close 12 with altStyle set
        /// gives the original-alt builder.
        /// </summary>
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return this._isAlternate()
                ? (this._getPlotDefinition()._plotConfigOption.altStyle != null
                    ? new _StockPointWithOriginalAltStyleBuilder<_BaseStockPointView<TOwnerView>>()
                    : new _StockPointWithAltStyleBuilder<_BaseStockPointView<TOwnerView>>())
                : (IPointStyleBuilder)new _StockPointStyleBuilder<_BaseStockPointView<TOwnerView>>();
        }

        /// <summary>
        /// Returns the same data object the price properties read from, typed as the stock data
        /// model.
        /// </summary>
        public IStockValuePointData _getStockValuePointDataModel()
        {
            return this._data;
        }

        public double? high
        {
            get
            {
                return this._data._getHigh();
            }
        }

        public double? low
        {
            get
            {
                return this._data._getLow();
            }
        }

        public double? open
        {
            get
            {
                return this._data._getOpen();
            }
        }

        public double? close
        {
            get
            {
                return this._data._getClose();
            }
        }

        /// <summary>
        /// isDisplayed is ignored. The order is always high, low, open, close, and null prices stay
        /// in the list as null entries.
        /// </summary>
        public override List<double?> _getYValues(bool isDisplayed)
        {
            return new List<double?>() { this._data._getHigh(), this._data._getLow(), this._data._getOpen(), this._data._getClose() };
        }

        /// <summary>
        /// Range shown for the point is the max and min over the four prices. Example: high 15, low
        /// 8, open 10, close 12 gives max 15 and min 8.
        /// </summary>
        public override INumberStackValue _getDisplayValue()
        {
            var values = this._getYValues(isDisplayed: false);
            return new _NumberStackValueInfo(TypeScript.Math.max(values.toArray()), TypeScript.Math.min(values.toArray()));
        }

        /// <summary>
        /// A stock point never reports itself as a series maximum or minimum, whatever its prices
        /// are.
        /// </summary>
        public override bool isMax
        {
            get
            {
                return false;
            }
        }

        public override bool isMin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Requires both prices. Open 10 and close 12 is alternate; open 12 and close 10, equal
        /// prices, or a missing open or close is not.
        /// </summary>
        public bool _isAlternate()
        {
            double? open = this._data._getOpen();
            double? close = this._data._getClose();
            return (open == null || close == null)
                ? false
                : open < close;
        }

        /// <summary>
        /// altStyle replaces style only when the point is alternate and altStyle is defined;
        /// otherwise the regular style is used.
        /// </summary>
        private IDataPointStyleOption _getBaseStyleOption()
        {
            return this._isAlternate() && this._getPlotDefinition()._plotConfigOption.altStyle != null ? this._getPlotDefinition()._plotConfigOption.altStyle : this._getPlotDefinition()._plotConfigOption.style;
        }

        /// <summary>
        /// Starts from the base style option and then clears parts of it. An alternate point with
        /// no altStyle loses its fill; an alternate point with altStyle loses its background and
        /// quadrangle styles; a point that is not alternate keeps everything. The series style is
        /// merged in after these clears in every case.
        /// </summary>
        protected override _DataPointStyleOptionModel _createStyleModel()
        {
            var finalStyle = new _DataPointStyleOptionModel(this._getBaseStyleOption());
            if (this._isAlternate() && this._getPlotDefinition()._plotConfigOption.altStyle == null)
            {
                finalStyle.fill = null;
            }
            else if (this._isAlternate() && this._getPlotDefinition()._plotConfigOption.altStyle != null)
            {
                finalStyle.backgroundStyle = null;
                finalStyle.quadrangleStyle = null;
            }
            _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(finalStyle, this._getSeriesStyleOption());
            return finalStyle;
        }

        /// <summary>
        /// Data labels use the text option's format through a text-format proxy, while the tooltip
        /// proxy below passes this view itself in that position.
        /// </summary>
        protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._getCartesianPlotView()._stringFormatting(), this);
            var format = new _PointViewTextFormatProxy(this._getTextOption().format, this);
            return new _TemplateProxyAgent(tokenProxy, this, format);
        }

        protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._getCartesianPlotView()._stringFormatting(), this);
            return new _TemplateProxyAgent(tokenProxy, this, this);
        }

        /// <summary>
        /// When a category encoding exists, the template begins with the x token and a line break,
        /// and the encoding name of the first category data field is added to the tokens handed to
        /// the shared template builder. Without one, the template holds only the content-encoding
        /// parts.
        /// </summary>
        protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            List<string> tokens = null;
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncoding = null;
            var valueTemplate = new List<string> { };
            categoryEncoding = this._getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();

            tokens = new List<string> { };
            if (categoryEncoding != null)
            {
                valueTemplate.push("{#x}<br/>");
                tokens.push(categoryEncoding._dataFieldDefinitions.@get(0)._getDataField()._getEncodingName());
            }

            var template = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, tokens, true);
            valueTemplate = valueTemplate.concat(template);
            return valueTemplate.join("");
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Culling applies only when valueIsOutOfAxesRange is true. The clip rectangle is taken
        /// from the y axis if it is a line axis, otherwise from the x axis, otherwise from the plot
        /// view's rectangle. A point whose outline misses that rectangle is hidden; every other
        /// case defers to the base check.
        /// </summary>
        public override bool _isVisible()
        {
            if (this.valueIsOutOfAxesRange == true)
            {
                IRectangle outlineRect = this._getOutlineRectangle();
                IRectangle intersectRect = null;
                {
                    var xView = this._getCartesianGroupView()._xAxisView();
                    var yView = this._getCartesianGroupView()._yAxisView();
                    if (yView != null && yView is ILineAxisView)
                    {
                        intersectRect = ((ILineAxisView)yView)._plotRect();
                    }
                    else if (xView != null && xView is ILineAxisView)
                    {
                        intersectRect = ((ILineAxisView)xView)._plotRect();
                    }
                    else
                    {
                        intersectRect = this._getCartesianPlotView()._rectangle(); // fallback
                    }
                }

                if (outlineRect.intersectsWith(intersectRect) == false)
                {
                    return false;
                }
            }

            return base._isVisible();
        }

        /// <summary>
        /// Drawing goes through the pipeline rather than through _draw.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._drawablePipeline._flush(render, context);
        }

        /// <summary>
        /// Empty hook that subclasses may override.
        /// </summary>
        public virtual void _draw(IRender render, IRenderContext context)
        {

        }

        /// <summary>
        /// Stock points never report being cut off.
        /// </summary>
        public bool _cutOff()
        {
            return false;
        }

        /// <summary>
        /// Only points on the requested z level can be hit. The point must fall inside the point's
        /// rectangle, and a non-null prediction can still reject the result, which then yields
        /// null.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var rect = this._getRectangle();
            if (rect != null && rect.contains(point))
            {
                var result = this._createPointHitTestResult(point);
                if (prediction != null && prediction.predicate(result) == false) return null;
                return result;
            }

            return null;
        }

        /// <summary>
        /// The "yValue" path reads the data's main value rather than the high. The "high" path
        /// returns null when no high price exists, and any other path also gives null.
        /// </summary>
        private IValue _getHighProperty(string property)
        {
            if (property == "yValue")
            {
                return new _DataValueInfo((DataValueType)this._data._value(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (property == "high")
            {
                var value = this.high;
                if (value != null)
                {
                    return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Same pattern as the high handler, with the "low" path reading the low price.
        /// </summary>
        private IValue _getLowProperty(string property)
        {
            if (property == "yValue")
            {
                return new _DataValueInfo((DataValueType)this._data._value(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (property == "low")
            {
                var value = this.low;
                if (value != null)
                {
                    return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Same pattern, with the "open" path reading the open price.
        /// </summary>
        protected IValue _getOpenProperty(string property)
        {
            if (property == "yValue")
            {
                return new _DataValueInfo((DataValueType)this._data._value(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (property == "open")
            {
                var value = this.open;
                if (value != null)
                {
                    return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Same pattern, with the "close" path reading the close price.
        /// </summary>
        protected IValue _getCloseProperty(string property)
        {
            if (property == "yValue")
            {
                return new _DataValueInfo((DataValueType)this._data._value(), this._getCartesianPlotView()._stringFormatting());
            }
            else if (property == "close")
            {
                var value = this.close;
                if (value != null)
                {
                    return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// The "yField" path returns the label of the group's y value definition, or null when the
        /// definition or its label is missing. Any other path builds an HLOC value from the four
        /// prices.
        /// </summary>
        private IValue _getSeriesProperty(string property)
        {
            var yValueDefinition = this._owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (property == "yField")
            {
                if (yValueDefinition != null)
                {
                    var label = yValueDefinition._getLabel();
                    if (label != null)
                    {
                        return new _DataValueInfo((DataValueType)label, this._getCartesianPlotView()._stringFormatting());
                    }
                    return null;
                }
                return null;
            }

            {
                var value = new _HLOCValueInfo(this.high, this.low, this.open, this.close, this._getCartesianPlotView()._stringFormatting());
                // A freshly constructed object is never null, so this branch always runs.
                if (value != null)
                {
                    // The "y" path returns a fresh HLOC value holding the same prices.
                    if (property == "y")
                    {
                        return new _HLOCValueInfo(value.high, value.low, value.open, value.close, this._getCartesianPlotView()._stringFormatting());
                    }

                    // For any other path, the member named by the path is read from the HLOC value
                    // through a binding. Only results that convert to a data value type are
                    // returned, and everything else falls through to null.
                    var mayBeText = _DataValueTypeUtility._toDataValueTypeOrNull(new _AnyValueBinding(property)._getValue(value));
                    if (mayBeText != null)
                    {
                        return new _DataValueInfo((DataValueType)mayBeText, this._getCartesianPlotView()._stringFormatting());
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The "xyField" path gives the x encoding's label only when that encoding is a dimension
        /// encoding. The "x" path gives the point's x value, or null when there is none.
        /// </summary>
        private IValue _getPointProperty(string property)
        {
            if (property == "xyField")
            {
                var xDefinition = this._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
                if (xDefinition is IDimensionEncodingDefinition)
                {
                    var label = ((IDimensionEncodingDefinition)xDefinition)._getLabel();
                    if (label != null)
                    {
                        return new _DataValueInfo((DataValueType)label, this._getCartesianPlotView()._stringFormatting());
                    }
                    return null;
                }
                return null;
            }
            else if (property == "x")
            {
                DataValueType? value = this._getXValue();
                if (value != null)
                {
                    return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                }
                return null;
            }

            return null;
        }

        /// <summary>
        /// Resolves a path only for a hierarchical category x encoding. A null index means 0, and
        /// the index must lie within the field-definition count. Example: with two category levels,
        /// index 1 reads the second level's label for "xField", while index 2 returns null. The "x"
        /// path ignores which level is chosen but still needs a valid index.
        /// </summary>
        private IValue _getDataProperty(string property, double? index)
        {
            var categoryEncoding = this._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
            if (categoryEncoding is ICartesianHierarchicalCategoryEncodingDefinition)
            {
                if (index == null)
                {
                    index = 0;
                }

                var labels = ((ICartesianHierarchicalCategoryEncodingDefinition)categoryEncoding)._dataFieldDefinitions;
                if (labels != null)
                {
                    if (index >= 0 && index < labels.Count)
                    {
                        if (property == "xField")
                        {
                            var label = labels.@get(index)._label;
                            if (label != null)
                            {
                                return new _DataValueInfo((DataValueType)label, this._getCartesianPlotView()._stringFormatting());
                            }
                            return null;
                        }
                        else if (property == "x")
                        {
                            DataValueType? value = this._getXValue();
                            if (value != null)
                            {
                                return new _DataValueInfo((DataValueType)value, this._getCartesianPlotView()._stringFormatting());
                            }
                            return null;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The "value" token goes to the high handler, and each other token maps to the handler of
        /// the same name. Unknown or null tokens give null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null) return null;
            if (token == "value")
            {
                return this._getHighProperty(path);
            }
            else if (token == "low")
            {
                return this._getLowProperty(path);
            }
            else if (token == "open")
            {
                return this._getOpenProperty(path);
            }
            else if (token == "close")
            {
                return this._getCloseProperty(path);
            }
            else if (token == "series")
            {
                return this._getSeriesProperty(path);
            }
            else if (token == "data")
            {
                return this._getDataProperty(path, index);
            }
            else if (token == "point")
            {
                return this._getPointProperty(path);
            }

            return null;
        }

        /// <summary>
        /// Always false for this view; pointer hits are found through the rectangle test in
        /// _hitTest.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            return false;
        }

        /// <summary>
        /// Each alt-style getter returns the altStyle of the matching style option (normal,
        /// selected, unselected or hover), or null when that option is missing.
        /// </summary>
        public IStyleOption _getAltStyleOption()
        {
            var altStyleOption = this._getDataPointStyleOption();
            return null == altStyleOption ? null : altStyleOption.altStyle;
        }

        public IStyleOption _getSelectedAltStyleOption()
        {
            var selectedStyleOption = this._getSelectedStyleOption();
            return null == selectedStyleOption ? null : selectedStyleOption.altStyle;
        }

        public IStyleOption _getUnselectedAltStyleOption()
        {
            var unselectedStyleOption = this._getUnselectedStyleOption();
            return null == unselectedStyleOption ? null : unselectedStyleOption.altStyle;
        }

        public IStyleOption _getHoverAltStyleOption()
        {
            var hoverStyleOption = this._getPlotView()._getHoverStyleOption();
            return null == hoverStyleOption ? null : hoverStyleOption.altStyle;
        }
    }
}
