/*
 * Renders one data point of a text-style cartesian plot as a formatted number, optionally preceded
 * by a symbol, and provides measurement, hit testing, styling and update animation for that point.
 * The constructor and _layoutContent both derive the symbol definition, the displayed number and
 * the y-field format. _measure and _drawShape then combine those values with the rectangle stored
 * through _setRect. Text style options are merged from several configuration levels and cached per
 * state on first request. Update animation writes interpolated values into the same number field
 * that _getText formats, so every frame is drawn through the normal text path.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Point view that acts as its own graphics shape, since _getGraphicsShape returns this
    /// instance. It inherits generic cartesian point behaviour from the base view and adds text
    /// drawing, an optional symbol and text-specific style lookup. TOwnerView is the series view
    /// that owns the point and supplies the plot definition.
    /// </summary>
    public class _TextCartesianPointView<TOwnerView> : _BaseCartesianPointView<ICartesianPlotDefinition, TOwnerView, ICartesianPointData, IPointStyleBuilder>,
        ITextCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel,
        IScalableView, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView,
        ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithContains, IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy,
        ITextFormatProxy, IWithSwapAxes, IWithAxisMode, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView,
        INumberTextGraphicsShape, ISymbolGraphicsShape, IRectangleGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping,
        ICartesianPointModel, IPointModel, IXyCartesianPointModel, IWithSymbolStyleOption, IWithTextStyleOption
        where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        #region fields

        /// <summary>
        /// Built once in the constructor from the plot definition's plugin collection. _measure and
        /// _drawShape both pass it to _getText, so the string that is measured is the same string
        /// that is drawn.
        /// </summary>
        private readonly IStringFormatting _textStringFormatting;
        /// <summary>
        /// Lazy caches for the three text style states. Null means "not built yet", so a build that
        /// returns null leaves the field null and the build runs again on the next call. Nothing in
        /// this class clears these fields, including _layoutContent.
        /// </summary>
        private ITextStyleOption _textStyleOptionCache = default;
        private ITextStyleOption _selectedTextStyleOptionCache = default;
        private ITextStyleOption _unselectedTextStyleOptionCache = default;
        /// <summary>
        /// Layout rectangle assigned through _setRect and null until then. _getBoundingRectangle
        /// and _hitTest check for null, but _shape and _drawShape read it directly, so they need
        /// _setRect to have run first.
        /// </summary>
        private IRectangle _rect = default;
        private ISymbolDefinition _symbolDefinition = default;

        /// <summary>
        /// Horizontal gap of 28 units between the symbol and the text. _measure adds it to the
        /// width only when a symbol has a positive width, and _drawShape adds it to the text's left
        /// edge.
        /// </summary>
        private readonly double _symbolTextSpacing = 5 + 23.0;

        #endregion

        #region constructor

        public _TextCartesianPointView(TOwnerView seriesView, ICartesianPointData data, int index)
            : base(seriesView, data, index)
        {
            // The formatting service must exist before anything calls _getText. The other three
            // fields are derived again in _layoutContent, so values set here only hold until the
            // first layout.
            this._textStringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getCartesianPlotView()._getPlotDefinition()._pluginCollection);
            this._symbolDefinition = this._createSymbolDefinition();
            this._number = this._data._value();
            this._format = this._getYValueFormat();
        }

        #endregion

        /// <summary>
        /// Chooses between the symbol and plain text style builders using the plot's show-symbol
        /// flag. The cartesian plot view must implement ITextCartesianPlotView, because the result
        /// of the 'as' cast is used without a null check.
        /// </summary>
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            if ((this._owner._getCartesianGroupView()._getCartesianPlotView() as ITextCartesianPlotView)._getShowSymbol())
            {
                return new _TextCartesianPointWithSymbolStyleBuilder<_TextCartesianPointView<TOwnerView>>();
            }
            else
            {
                return new _TextCartesianPointStyleBuilder<_TextCartesianPointView<TOwnerView>>();
            }
        }

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        #region IRectangleView

        public IRectangle _getRect() { return this._rect; }
        public void _setRect(IRectangle value) { this._rect = value; }

        #endregion

        #region ITextCartesianPointView

        /// <summary>
        /// Passed as the last fallback argument to the symbol definition policy in
        /// _createSymbolDefinition.
        /// </summary>
        public string _getDefaultShape() { return ""; }

        public ISymbolDefinition _getSymbolDef() { return this._symbolDefinition; }

        /// <summary>
        /// Value that is displayed. It starts as the data value, is replaced by interpolated values
        /// during update animation and is reset from the data in _layoutContent.
        /// </summary>
        private double? _number;

        public double? _getNumber()
        {
            return this._number;
        }

        private string _format;

        public string _getFormat()
        {
            return this._format;
        }

        /// <summary>
        /// With a formatter, the y-field format, which may be null, is applied to the number
        /// wrapped as a data value. Without a formatter, a missing number gives an empty string and
        /// any other value uses its default string conversion.
        /// </summary>
        public string _getText(IStringFormatting stringFormatting)
        {
            if (stringFormatting != null)
            {
                return stringFormatting.format(this._format, _DataValueTypeUtility._fromNumberOrNull(this._number), null);
            }
            else
            {
                if (!this._number.HasValue)
                {
                    return "";
                }
                else
                {
                    return this._number.toString();
                }
            }
        }

        /// <summary>
        /// The colour from the style builder becomes both fill and stroke. It is applied after the
        /// calculated state style, so it replaces whatever fill and stroke that style set. Non-null
        /// fill or stroke values in the external data point style are applied last and take
        /// priority over both.
        /// </summary>
        public IStyle _getSymbolStyle(IRenderContext context)
        {
            var result = default(IStyle);

            var fill = default(IColor);
            var opacity = default(double?);

            fill = this._getStyleBuilder()._buildColor(this);

            result = _StyleUtility._buildStyle(fillOpacity: opacity);
            _StyleUtility._applyStyle(result, this._calculateStyle(context));
            _StyleUtility._applyFill(result, fill);
            _StyleUtility._applyStroke(result, fill);

            //处理自定义样式
            if (this._externalStyle != null)
            {
                //自定义样式覆盖规则计算出来的填充和描边
                var fill2 = this._externalStyle.fill;
                if (fill2 != null)
                {
                    _StyleUtility._applyFill(result, fill2);
                }

                var stroke = this._externalStyle.stroke;
                if (stroke != null)
                {
                    _StyleUtility._applyStroke(result, stroke);
                }
            }

            return result;
        }

        /// <summary>
        /// The external data point style is applied to the new text style first, and the calculated
        /// style for the current context is applied after it.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = _StyleUtility._buildTextStyle();
            //为 TextCartesianPoint 计算样式
            this._applyDataPointExternalStyle(style);
            //计算样式
            _StyleUtility._applyAllStyle(style, this._calculateStyle(context));

            return style;
        }

        #endregion

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        /// <summary>
        /// Draws inside an outer transform that is restored at the end, so style and transform
        /// changes do not leak to later views. The stored rectangle is cloned, so the symbol offset
        /// and hover scaling only change the local copy.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            var rect = default(IRectangle);
            string label = default;
            ISize labelMeasureResult = default;
            ISize symbolSize = default;
            IRectangle symbolRect = default;

            render.beginTransform();

            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, this._getStyle(context));

            rect = this._getRect().clone();
            label = this._getText(this._textStringFormatting);

            if (this._getSymbolDef() != null)
            {
                // The label is measured after the text style has been applied, so the symbol size
                // follows the font that is actually used.
                labelMeasureResult = render.measureSingleLineString(label);

                //测量 symbol
                symbolSize = this._measureSymbolSize(labelMeasureResult);

                // The symbol area lies to the left of the label and is vertically centred on it,
                // and the symbol itself is the centred square inside that area. For example, with
                // rect left 0, top 10, width 100, a label of 40x12 and a symbol of 20x20, the area
                // is left 0, top 6, width 60, height 20. The square then sits at left 20 with side
                // 20.
                symbolRect = this._getCenteredSquare(
                    DrawingFactory.buildRectangle(
                        rect.left,
                        rect.top + (labelMeasureResult.height - symbolSize.height) / 2,
                        rect.width - labelMeasureResult.width, symbolSize.height
                    )
                );

                // The nested transform and cleared style keep the text style away from the symbol,
                // and keep the symbol style away from the text drawn after it.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                this._getSymbolDef().
                    createSymbol(symbolRect,
                        this._getSymbolStyle(context), null, null).
                    render(render, context);
                render.restoreTransform();

                //调整文字的位置
                rect.left += symbolSize.width + this._symbolTextSpacing;
                rect.width -= symbolSize.width;
            }

            // Hover scaling runs after the symbol adjustment and only changes the text rectangle,
            // so the symbol keeps its size. The label is drawn centred and clipped to that
            // rectangle.
            if (this._isHover())
            {
                rect = _RectangleUtility._scaleRectangle(rect, this._getScale());
            }
            render.drawMultiLineString(label, rect, TextOverflow.Clip, HAlign.Center, null, null, null);

            render.restoreTransform();
        }

        #region IAnimationController

        /// <summary>
        /// Snapshots this view into an animation cache. _runUpdateAnimation later reads the number
        /// from the from and to caches.
        /// </summary>
        public IAnimationViewCache _getCache()
        {
            return new _TextCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// With no starting cache, the number grows from 0 toward the target. For example, a target
        /// of 80 at scale 0.5 gives 40. With both caches, the number is interpolated linearly, so
        /// 10 to 30 at scale 0.25 gives 15. In any other case, such as a missing number or a cache
        /// of another type, the current number is left unchanged. _afterShapeChanged runs after
        /// every assignment so the new value is picked up.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null)
            {
                if (to != null)
                {
                    if (to is ITextCartesianPointAnimationViewCache toCache)
                    {
                        var number = toCache._getNumber();
                        if (number.HasValue)
                        {
                            this._number = 0 + (number.Value - 0) * scale;
                            this._afterShapeChanged();
                            return;
                        }
                    }
                }
            }

            if (from != null && to != null)
            {
                if (from is ITextCartesianPointAnimationViewCache fromCache)
                {
                    if (to is ITextCartesianPointAnimationViewCache targetCache)
                    {
                        var fromNumber = fromCache._getNumber();
                        var toNumber = targetCache._getNumber();

                        if (fromNumber.HasValue && toNumber.HasValue)
                        {
                            this._number = fromNumber.Value + (toNumber.Value - fromNumber.Value) * scale;
                            this._afterShapeChanged();
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Finds the y field through either an aggregate encoding or an xy encoding and returns
        /// that field's format string. It returns null when no y definition, no field or no format
        /// exists, and that null is then passed on to the formatter in _getText.
        /// </summary>
        private string _getYValueFormat()
        {
            var yValueDefinition = this._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            if (yValueDefinition != null)
            {
                IDataFieldDefinition yFieldDefinition = null;

                if (yValueDefinition is IAggregateValueEncodingDefinition aggregateDefinition)
                {
                    yFieldDefinition = aggregateDefinition._fieldDefinition;
                }
                else if (yValueDefinition is IXyValueEncodingDefinition xyDefinition)
                {
                    yFieldDefinition = xyDefinition._getDataFieldDefinition();
                }

                if (yFieldDefinition != null)
                {
                    if (yFieldDefinition._format != null)
                    {
                        return yFieldDefinition._format;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Applies conditional formatting actions for "xOffset" and "yOffset", matched exactly.
        /// Strings are parsed as numbers, other values are converted, and a null value clears the
        /// offset. Any other property name goes to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "xOffset")
            {
                if (_Utility._anyObjectIsString(value))
                    this.xOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                else
                    this.xOffset = value == null ? default(double?) : _Utility._anyObjectToNumber(value);
            }
            else if (property == "yOffset")
            {
                if (_Utility._anyObjectIsString(value))
                    this.yOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                else
                    this.yOffset = value == null ? default(double?) : _Utility._anyObjectToNumber(value);
            }
            else
            {
                base._setRuleActionValue(property, value);
            }
        }

        private double? _xOffset = default;

        public double? xOffset
        {
            get { return this._xOffset; }
            set { this._xOffset = value; }
        }

        private double? _yOffset = default;

        public double? yOffset
        {
            get { return this._yOffset; }
            set { this._yOffset = value; }
        }

        /// <summary>
        /// Returns the four corners clockwise, starting at the top-left. A width or height of zero
        /// or less is replaced by 2, so an empty rectangle still gives four separate handle points.
        /// Changing bounds is safe here because _getBoundingRectangle returns a copy.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var result = new List<IPoint>();
            var bounds = this._getBoundingRectangle();
            if (bounds.width <= 0)
            {
                bounds.width = 2;
            }

            if (bounds.height <= 0)
            {
                bounds.height = 2;
            }

            result.push(
                DrawingFactory.buildPoint(bounds.left, bounds.top),
                DrawingFactory.buildPoint(bounds.right, bounds.top),
                DrawingFactory.buildPoint(bounds.right, bounds.bottom),
                DrawingFactory.buildPoint(bounds.left, bounds.bottom)
            );
            return result;
        }

        #region IViewWithHitTest

        /// <summary>
        /// Returns a clone, so callers such as _createAdornerLocations can change it without moving
        /// the stored rectangle.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            if (this._getRect() == null)
            {
                return null;
            }

            return this._getRect().clone();
        }

        #endregion

        /// <summary>
        /// The hit shape is built from the rectangle's centre, width and height with a rotation of
        /// 0.
        /// </summary>
        public override IShape _shape()
        {
            return new _RectangleShape(
                this._getRect().center.x, this._getRect().center.y,
                this._getRect().width, this._getRect().height, 0
            );
        }

        public override IViewModel parent => _owner;

        /// <summary>
        /// Creates a manager with a single agent, which attaches overlay item views to this point's
        /// rectangle.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(
                new _AttachmentAgent[]
                {
                    new _TextPointViewRectangleOverlayItemViewAttachmentAgent(this, this._overlayItemViews())
                }
            );
        }

        /// <summary>
        /// Returns null unless the plot shows symbols, and a null result turns off the symbol
        /// branches in _drawShape and _measure. When the shape encoding is an aggregate field
        /// legend encoding, its aggregated value is passed to the policy. Otherwise the default
        /// data value is passed, together with the style shape, the legend shape and the default
        /// shape.
        /// </summary>
        private ISymbolDefinition _createSymbolDefinition()
        {
            if ((this._getPlotView() as ITextCartesianPlotView)._getShowSymbol())
            {
                var aggregate = default(DataValueType);
                var shapeEncoding = this._getDefinition()._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
                if (shapeEncoding is IAggregateFieldEncodingLegendDefinition aggregateEncoding)
                {
                    var field = aggregateEncoding._getAggregateFieldLegendEncodingDefinition();
                    aggregate = this._getAggregateValue(field._getFieldDefinition(), field._aggregate);
                }

                string style = default;
                string legendShape = default;
                string defaultShape = default;

                style = this._getStyleSymbolShape();
                legendShape = this._getLegendShape();
                defaultShape = this._getDefaultShape();

                return _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(
                        this._getDefinition()._getSymbolDefinitionProviderList(), aggregate, style, legendShape, defaultShape
                    );
            }

            return null;
        }

        public IDimensionValue _getXDimensionValue()
        {
            return this._data._xValue();
        }

        /// <summary>
        /// Styles are applied from a new render context instead of a caller's context before the
        /// label is measured. The width is the symbol width plus the label width, plus the spacing
        /// when a symbol exists, and the height is the larger of the two heights. For example, a
        /// 40x12 label with a 20x20 symbol gives 88x20.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var labelMeasureResult = default(ISize);
            var symbolSize = default(ISize);

            render.beginTransform();

            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, this._getStyle(new _RenderContext()));

            labelMeasureResult = render.measureSingleLineString(this._getText(this._textStringFormatting));

            //测量 symbol
            if (this._getSymbolDef() != null)
            {
                symbolSize = this._measureSymbolSize(labelMeasureResult);
            }
            else
            {
                symbolSize = DrawingFactory.buildSize(0, 0);
            }

            render.restoreTransform();

            return new _RectangleViewMetricsResult(
                DrawingFactory.buildSize(
                    symbolSize.width + labelMeasureResult.width + (symbolSize.width > 0 ? this._symbolTextSpacing : 0),
                    System.Math.Max(symbolSize.height, labelMeasureResult.height)
                )
            );
        }

        /// <summary>
        /// Runs after the base layout and derives the symbol, number and format again from the
        /// current data and definition. This also discards any value that animation left in
        /// _number.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            this._symbolDefinition = this._createSymbolDefinition();
            this._number = this._data._value();
            this._format = this._getYValueFormat();
            this._afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _TextCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Shrinks the rectangle to a square whose side equals the shorter side, centred along the
        /// longer side. For example, 60x20 at left 0 becomes 20x20 at left 20. A rectangle that is
        /// already square keeps its position.
        /// </summary>
        private IRectangle _getCenteredSquare(IRectangle rect)
        {
            var result = rect.clone();
            var symbolSideLength = rect.width < rect.height ? rect.width : rect.height;


            if (rect.width > rect.height)
            {
                result.left = rect.left + (rect.width - rect.height) / 2;
            }
            else if (rect.height > rect.width)
            {
                result.top = rect.top + (rect.height - rect.width) / 2;
            }

            result.height = symbolSideLength;
            result.width = symbolSideLength;

            return result;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// 计算 symbol 尺寸
        /// </summary>
        /// <param name="labelSize">label 占用的尺寸</param>
        /// <returns></returns>
        private ISize _measureSymbolSize(ISize labelSize)
        {
            // A positive label height gives a base of height times 40, and otherwise the base is
            // 34. The base is then scaled by the style symbol size divided by 32. For example, a
            // label height of 12 and a symbol size of 8 give 480 * 8 / 32 = 120, so the result is
            // 120x120.
            var defaultMinSymbolSideLength = 32.0;
            var defaultSymbolSize = 34.0;

            var symbolSizeBasedOnLabel = defaultSymbolSize;

            if (labelSize.height > 0)
            {
                symbolSizeBasedOnLabel = labelSize.height * 40;
            }

            var symbolSize = symbolSizeBasedOnLabel * this._getStyleSymbolSize() / defaultMinSymbolSideLength;
            return DrawingFactory.buildSize(symbolSize, symbolSize);
        }

        /// <summary>
        /// After the base has applied the external style, its fill is copied to textFill when the
        /// resulting fill is a CSS colour. That copy casts the fill to _CssColor, so the fill must
        /// be of that concrete type. When the external style sets fillOpacity, the resulting
        /// fillOpacity is copied to textOpacity.
        /// </summary>
        protected override void _applyDataPointExternalStyle(IStyle style)
        {
            base._applyDataPointExternalStyle(style);

            if (_externalStyle != null)
            {
                if (_externalStyle.fill != null)
                {
                    if (style.fill is ICssColor)
                    {
                        style.textFill = ((_CssColor)style.fill).color;
                    }
                }

                if (_externalStyle.fillOpacity.HasValue)
                {
                    style.textOpacity = style.fillOpacity;
                }
            }

        }

        /// <summary>
        /// A point whose value lies outside the axes' range is hidden, whatever the base visibility
        /// rule says.
        /// </summary>
        public override bool _isVisible()
        {
            if (this.valueIsOutOfAxesRange)
                return false;
            else
                return base._isVisible();
        }

        /// <summary>
        /// A hit requires a matching z-level and a point inside the stored rectangle. The optional
        /// prediction can still reject the result, and null is returned in every case that fails.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var rect = this._getRect();
            if (rect != null)
            {
                if (rect.contains(point))
                {
                    var result = this._createPointHitTestResult(point, null);

                    if (prediction != null && !prediction.predicate(result))
                    {
                        return null;
                    }

                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Each symbol style getter returns the symbolStyle of the matching state option, or null
        /// when that option is absent.
        /// </summary>
        public IStyleOption _getSymbolStyleOption()
        {
            var ds = this._getDataPointStyleOption();
            if (ds == null)
            {
                return null;
            }

            return ds.symbolStyle;
        }

        public IStyleOption _getSelectedSymbolStyleOption()
        {
            var ds = this._getSelectedStyleOption();
            if (ds == null)
            {
                return null;
            }

            return ds.symbolStyle;
        }

        public IStyleOption _getUnselectedSymbolStyleOption()
        {
            var ds = this._getUnselectedStyleOption();
            if (ds == null)
            {
                return null;
            }

            return ds.symbolStyle;
        }

        /// <summary>
        /// Unlike the other three getters, the hover option comes from the plot view, not from this
        /// point's own options.
        /// </summary>
        public IStyleOption _getHoverSymbolStyleOption()
        {
            var ds = this._getPlotView()._getHoverStyleOption();
            if (ds == null)
            {
                return null;
            }

            return ds.symbolStyle;
        }


        /// <summary>
        /// Built once and then reused; see the note on the cache fields for null results.
        /// </summary>
        public ITextStyleOption _getTextStyleOption()
        {
            if (this._textStyleOptionCache == null)
            {
                this._textStyleOptionCache = this._buildTextStyleOption();
            }
            return this._textStyleOptionCache;
        }

        /// <summary>
        /// Sources range from the global configuration, through the plot and the data label, to the
        /// series text option. If all four are null the result is null. If exactly one is set, that
        /// same instance is returned without copying. Otherwise a new option is merged in that
        /// order, from broadest to most specific.
        /// </summary>
        private ITextStyleOption _buildTextStyleOption()
        {
            var defaultTextStyle = this._getPlotDefinition()._getDvConfigOption().textStyle;
            var plotTextStyle = this._getPlotDefinition()._plotConfigOption.textStyle;
            var dataLabelTextStyle = this._getPlotView()._getDataLabelOptionForPointView().textStyle;
            var seriesTextStyle = this._getTextOption().textStyle;


            if (seriesTextStyle == null)
            {
                if (dataLabelTextStyle == null)
                {
                    if (plotTextStyle == null)
                    {
                        if (defaultTextStyle == null)
                        {
                            return null;
                        }
                    }
                }
            }

            if (seriesTextStyle == null)
            {
                if (dataLabelTextStyle == null)
                {
                    if (plotTextStyle == null)
                    {
                        return defaultTextStyle;
                    }
                }
            }

            if (seriesTextStyle == null)
            {
                if (dataLabelTextStyle == null)
                {
                    if (defaultTextStyle == null)
                    {
                        return plotTextStyle;
                    }
                }
            }

            if (seriesTextStyle == null)
            {
                if (plotTextStyle == null)
                {
                    if (defaultTextStyle == null)
                    {
                        return dataLabelTextStyle;
                    }
                }
            }

            if (dataLabelTextStyle == null)
            {
                if (plotTextStyle == null)
                {
                    if (defaultTextStyle == null)
                    {
                        return seriesTextStyle;
                    }
                }
            }

            var textStyle = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, defaultTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, dataLabelTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, seriesTextStyle);
            return textStyle;
        }

        public ITextStyleOption _getSelectedTextStyleOption()
        {
            if (this._selectedTextStyleOptionCache == null)
            {
                this._selectedTextStyleOptionCache = this._buildSelectedTextStyleOption();
            }
            return this._selectedTextStyleOptionCache;
        }

        /// <summary>
        /// Same scheme with two levels: both null gives null, one set returns that instance, and
        /// both set are merged, global first and then plot.
        /// </summary>
        private ITextStyleOption _buildSelectedTextStyleOption()
        {
            var defaultSelectedTextStyle = this._getPlotDefinition()._getDvConfigOption().selectedTextStyle;
            var plotSelectedTexStyle = this._getPlotDefinition()._plotConfigOption.selectedTextStyle;

            if (defaultSelectedTextStyle == null)
            {
                if (plotSelectedTexStyle == null)
                {
                    return null;
                }
            }

            if (defaultSelectedTextStyle == null)
            {
                return plotSelectedTexStyle;
            }

            if (plotSelectedTexStyle == null)
            {
                return defaultSelectedTextStyle;
            }

            var textStyle = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, defaultSelectedTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotSelectedTexStyle);
            return textStyle;

        }

        public ITextStyleOption _getUnselectedTextStyleOption()
        {
            if (this._unselectedTextStyleOptionCache == null)
            {
                this._unselectedTextStyleOptionCache = this._buildUnselectedTextStyleOption();
            }
            return this._unselectedTextStyleOptionCache;
        }

        /// <summary>
        /// Same two-level scheme as the selected text style, using the unselected options.
        /// </summary>
        private ITextStyleOption _buildUnselectedTextStyleOption()
        {
            var defaultUnselectedTextStyle = this._getPlotDefinition()._getDvConfigOption().unselectedTextStyle;
            var plotUnselectedTextStyle = this._getPlotDefinition()._plotConfigOption.unselectedTextStyle;

            if (defaultUnselectedTextStyle == null)
            {
                if (plotUnselectedTextStyle == null)
                {
                    return null;
                }
            }

            if (defaultUnselectedTextStyle == null)
            {
                return plotUnselectedTextStyle;
            }

            if (plotUnselectedTextStyle == null)
            {
                return defaultUnselectedTextStyle;
            }

            var textStyle = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, defaultUnselectedTextStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyle, plotUnselectedTextStyle);
            return textStyle;
        }

        /// <summary>
        /// No hover text style is provided for this point type.
        /// </summary>
        public ITextStyleOption _getHoverTextStyleOption()
        {
            return null;
        }

        /// <summary>
        /// Returns null when there is no legend size. Otherwise the base size is 12, or the parsed
        /// fontSize of the text style option when one is set, and the legend size times 2 is added
        /// to it. For example, a base of 12 and a legend size of 3 give "18".
        /// </summary>
        public string _getTextFontSize()
        {
            #region 测量 fontSize

            var legendSize = this._getLegendSize();
            if (legendSize != null)
            {
                var defaultTextFontSize = 12.0;

                var definedStyle = this._getTextStyleOption();
                if (definedStyle != null)
                {
                    if (definedStyle.fontSize != null)
                    {
                        defaultTextFontSize = Functions.parseFloat(definedStyle.fontSize);
                    }
                }

                var baseOffsetFontSize = defaultTextFontSize;

                var offsetFontSize = (double?)null;
                var offsetFontSizeFactor = 2;

                if (legendSize != null)
                {
                    offsetFontSize = legendSize * offsetFontSizeFactor;
                }

                var result = baseOffsetFontSize + offsetFontSize;

                return result.toString();
            }
            #endregion

            return null;
        }

        #region IWithClipping

        /// <summary>
        /// Clipping comes from the cartesian plot view, and _getClippingRegion returns this same
        /// region.
        /// </summary>
        protected override IRegion _getClipping()
        {
            return this._getCartesianPlotView()._getClippingRegion();
        }

        #endregion
    }
}
