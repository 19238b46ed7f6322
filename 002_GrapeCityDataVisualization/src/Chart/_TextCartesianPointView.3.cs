/*
 * Renders one data point of a cartesian plot as a text label, optionally preceded by a symbol, and
 * handles measuring, drawing, hit testing, adorners and value animation for it. The constructor
 * and _layoutContent derive the symbol definition, the number to show and its display format from
 * the point data and the plot definition. _measure uses these to size the label, and _drawShape
 * paints the symbol and text into the rectangle last passed to _setRect, which bounds, shape and
 * hit testing also read. Text style options for the normal, selected and unselected states are
 * merged from several configuration levels and cached once computed. Update animation rewrites the
 * stored number and calls _afterShapeChanged, and the next layout pass resets it from the data.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Point view for text plots, with its style builder type fixed to IPointStyleBuilder and its
    /// owner constrained to a cartesian series view that exposes the plot definition.
    /// </summary>
    public class _TextCartesianPointView<TOwnerView>
        : _BaseCartesianPointView<ICartesianPlotDefinition, TOwnerView, ICartesianPointData, IPointStyleBuilder>,
        ITextCartesianPointView
        where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Built once in the constructor; both _measure and _drawShape pass it to _getText, so
        /// measured and drawn text use the same formatter.
        /// </summary>
        private readonly IStringFormatting _stringformatting;
        /// <summary>
        /// Lazily filled by _getTextStyleOption; a null result is not remembered, so the merge runs
        /// again on each call while it stays null.
        /// </summary>
        private ITextStyleOption? _textStyleOption;
        private ITextStyleOption? _selectedtextStyleOption;
        private ITextStyleOption? _unselectedtextStyleOption;
        /// <summary>
        /// Gap between symbol and text, added only when a symbol is present, in both _measure and
        /// _drawShape.
        /// </summary>
        private readonly double _imageTextMargin = dp.d(28);
        /// <summary>
        /// Stays null until _setRect is called; drawing and _shape read it without a null check, so
        /// they need a rectangle set first.
        /// </summary>
        private IRectangle? _rect = null;
        private ISymbolDefinition? _symbolDefinition;
        /// <summary>
        /// Number that is displayed; update animation overwrites it and _layoutContent restores it
        /// from the data.
        /// </summary>
        private double? _number;
        private string? _format;
        /// <summary>
        /// Offsets set either through the public properties or by the "text.xMargin" and
        /// "text.yMargin" rule actions.
        /// </summary>
        private double? _xOffset;
        private double? _yOffset;

        public _TextCartesianPointView(TOwnerView seriesView, ICartesianPointData data, int index)
            : base(seriesView, data, index)
        {
            // The formatter is built with a null first argument and the plugin collection of the
            // owning plot's definition.
            this._stringformatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getCartesianPlotView()._getPlotDefinition()._pluginCollection);
            // Symbol, number and format are computed here as well as in _layoutContent, so
            // _measure already has them before the first layout.
            this._symbolDefinition = _calculateSymbolDefinition();
            this._number = _data._value();
            this._format = _calculateFormat();
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            // Uses the plot's show-symbol flag, the same flag _calculateSymbolDefinition checks,
            // so the builder type and the presence of a symbol stay consistent.
            if (_owner._getCartesianGroupView()._getCartesianPlotView()._getShowSymbol())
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

        public IRectangle? _getRect()
        {
            return this._rect;
        }

        public void _setRect(IRectangle? value)
        {
            this._rect = value;
        }

        public string? _getDefaultShape()
        {
            return "";
        }

        public ISymbolDefinition? _getSymbolDef()
        {
            return this._symbolDefinition;
        }

        public double? _getNumber()
        {
            return this._number;
        }

        public string? _getFormat()
        {
            return this._format;
        }

        public string? _getText(IStringFormatting? stringFormatting)
        {
            // With a formatter, the stored format and number are passed to it; without one, a null
            // number gives an empty string and any other number its plain string form.
            return stringFormatting != null ? stringFormatting.format(this._format, _DataValueTypeUtility._fromNumberOrNull(_number), null) : (!this._number.HasValue ? "" : NumberExtension.toString(this._number));
        }

        public IStyle _getSymbolStyle(IRenderContext context)
        {
            double? d = null;
            // Starts from an empty style, applies the builder's color to both fill and stroke,
            // then the calculated style, and last any external fill or stroke, so the external
            // values take precedence.
            IStyle style = _StyleUtility._buildStyle(d, null, d, null, d);
            IColor? color = _getStyleBuilder()._buildColor(this);
            _StyleUtility._applyFill(style, color);
            _StyleUtility._applyStroke(style, color);
            _StyleUtility._applyStyle(style, _calculateStyle(context));
            if (this._externalStyle != null)
            {
                if (this._externalStyle.fill != null)
                {
                    _StyleUtility._applyFill(style, this._externalStyle.fill);
                }

                if (this._externalStyle.stroke != null)
                {
                    _StyleUtility._applyStroke(style, this._externalStyle.stroke);
                }
            }

            return style;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            // Text style built from the calculated style plus the data point's external style,
            // where an external fill also becomes the text fill.
            IStyle style = _StyleUtility._buildTextStyle(null, default(FontStyle?), "", "");
            _StyleUtility._applyAllStyle(style, _calculateStyle(context));
            _applyDataPointExternalStyle(style);
            return style;
        }

        public IRegion? _getClippingRegion()
        {
            return this._getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // The outer transform pairs with the restore at the end; the symbol gets its own
            // nested begin and restore so its transform does not carry over to the text.
            render.beginTransform();
            // Cloned so that moving left and shrinking width for the symbol do not change the
            // stored rectangle.
            IRectangle backgroundshape = this._getRect().clone();
            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, _getStyle(context));
            string? text = _getText(this._stringformatting);
            if (this._getSymbolDef() != null)
            {
                // The symbol is sized from the measured single-line text height, and its area is
                // the rectangle minus the text width; _AdjustSymbolBackground then makes it a
                // square.
                ISize measuredsize = render.measureSingleLineString(text);
                ISize symbolsize = this._calculateSymbolSize(measuredsize);
                IRectangle symbolbackground = this._AdjustSymbolBackground(DrawingFactory.buildRectangle(backgroundshape.left, backgroundshape.top + (measuredsize.height - symbolsize.height) / dp.d(24), backgroundshape.width - measuredsize.width, symbolsize.height));
                render.beginTransform();
                this._getSymbolDef().createSymbol(symbolbackground, _getSymbolStyle(context), null, null).render(render, context);
                render.restoreTransform();
                _StyleUtility._clearStyle(render);
                // Text starts after the symbol plus the margin, and the text area width is reduced
                // by the symbol width.
                backgroundshape.left += symbolsize.width + this._imageTextMargin;
                backgroundshape.width -= symbolsize.width;
            }

            // While hovered, the text rectangle is scaled by _scale before drawing.
            if (this._isHover())
            {
                backgroundshape = _RectangleUtility._scaleRectangle(backgroundshape, this._scale);
            }

            // Text is centered horizontally and may draw outside the rectangle because overflow is
            // visible.
            render.drawMultiLineString(text, backgroundshape, TextOverflow.Visible, HAlign.Center, null, null, null);
            render.restoreTransform();
        }

        public IAnimationViewCache _getCache()
        {
            // Snapshot used as the start or end state of an update animation.
            return new _TextCartesianPointAnimationViewCache(this);
        }

        public void _runUpdateAnimation(IAnimationViewCache? from, IAnimationViewCache? to, double scale)
        {
            // With no start state, the animation begins from zero: the number becomes bx.g(0,
            // target, scale). A missing or non-text cache, or a target without a number, leaves
            // the number unchanged.
            if (from == null && to != null)
            {
                ITextCartesianPointAnimationViewCache? toCache = to as ITextCartesianPointAnimationViewCache;
                if (toCache == null)
                {
                    return;
                }

                double? numberTo = toCache._getNumber();
                if (!numberTo.HasValue)
                {
                    return;
                }

                this._number = bx.g(0, numberTo.Value, scale);
                _afterShapeChanged();
                return;
            }

            // With both states present, the number is set only when both caches are text caches
            // and both hold numbers; otherwise nothing changes and _afterShapeChanged is not
            // called.
            if (from != null && to != null && from is ITextCartesianPointAnimationViewCache && to is ITextCartesianPointAnimationViewCache)
            {
                ITextCartesianPointAnimationViewCache fromCache = (ITextCartesianPointAnimationViewCache)from;
                ITextCartesianPointAnimationViewCache toCache1 = (ITextCartesianPointAnimationViewCache)to;
                double? height = fromCache._getNumber();
                double? height1 = toCache1._getNumber();
                if (height.HasValue && height1.HasValue)
                {
                    this._number = bx.g(height.Value, height1.Value, scale);
                    _afterShapeChanged();
                }
            }
        }

        /// <summary>
        /// Format comes from the y value encoding's field definition: aggregate encodings use
        /// _fieldDefinition, xy encodings use _getDataFieldDefinition, and any other encoding,
        /// missing field or missing format gives null.
        /// </summary>
        private string? _calculateFormat()
        {
            IValueEncodingDefinition yfield = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (yfield != null)
            {
                IDataFieldDefinition? yfield1 = null;
                if (yfield is IAggregateValueEncodingDefinition)
                {
                    yfield1 = ((IAggregateValueEncodingDefinition)yfield)._fieldDefinition;
                }
                else if (yfield is IXyValueEncodingDefinition)
                {
                    yfield1 = ((IXyValueEncodingDefinition)yfield)._getDataFieldDefinition();
                }

                if (yfield1 != null)
                {
                    if (yfield1._format != null)
                    {
                        return yfield1._format;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// String values are parsed as numbers, for example "5" gives 5, other non-null values are
        /// converted, and null clears the offset; any other property goes to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object? value)
        {
            if (property == "text.xMargin")
            {
                if (_Utility._anyObjectIsString(value))
                {
                    this._xOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                }
                else
                {
                    this._xOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            }
            else if (property == "text.yMargin")
            {
                if (_Utility._anyObjectIsString(value))
                {
                    this._yOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                }
                else
                {
                    this._yOffset = value != null ? _Utility._anyObjectToNumber(value) : (double?)null;
                }
            }
            else
            {
                base._setRuleActionValue(property, value);
            }
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            // Corners are added in the order top-left, bottom-left, bottom-right, top-right.
            List<IPoint> adornerlocations = new List<IPoint>();
            IRectangle backgroundshape = this._getBoundingRectangle();
            // A zero or negative width or height is replaced with dp.d(24) so the corners do not
            // collapse onto one point; the rectangle is a clone, so _rect is not changed.
            if (backgroundshape.width <= 0)
            {
                backgroundshape.width = dp.d(24);
            }

            if (backgroundshape.height <= 0)
            {
                backgroundshape.height = dp.d(24);
            }

            ArrayExtension.push(adornerlocations, new IPoint[] { DrawingFactory.buildPoint(backgroundshape.left, backgroundshape.top) });
            ArrayExtension.push(adornerlocations, new IPoint[] { DrawingFactory.buildPoint(backgroundshape.left, backgroundshape.bottom) });
            ArrayExtension.push(adornerlocations, new IPoint[] { DrawingFactory.buildPoint(backgroundshape.right, backgroundshape.bottom) });
            ArrayExtension.push(adornerlocations, new IPoint[] { DrawingFactory.buildPoint(backgroundshape.right, backgroundshape.top) });
            return adornerlocations;
        }

        public override IRectangle? _getBoundingRectangle()
        {
            // Returns a copy, so callers may change it without moving the view.
            return (this._getRect() == null) ? (IRectangle?)null : this._getRect().clone();
        }

        public override IShape _shape()
        {
            // Rectangle shape centered on the stored rectangle's center with the same width and
            // height, and 0 as its last argument.
            return new _RectangleShape(this._getRect().center.x, this._getRect().center.y, this._getRect().width, this._getRect().height, 0);
        }

        public override IViewModel? parent
        {
            get
            {
                return (IViewModel)this._owner;
            }
        }

        public double? xOffset
        {
            get
            {
                return this._xOffset;
            }
            set
            {
                this._xOffset = value;
            }
        }

        public double? yOffset
        {
            get
            {
                return this._yOffset;
            }
            set
            {
                this._yOffset = value;
            }
        }

        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // The manager holds a single agent that attaches this view's overlay item views to its
            // rectangle.
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _TextPointViewRectangleOverlayItemViewAttachmentAgent(this, this._overlayItemViews()) });
        }

        private ISymbolDefinition? _calculateSymbolDefinition()
        {
            // No symbol unless the plot shows symbols.
            if (((ITextCartesianPlotView)_getPlotView())._getShowSymbol())
            {
                DataValueType? number = null;
                IEncodingLegendDefinition shapeEncoding = _getDefinition()._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
                // Only an aggregate field shape encoding yields a value, the aggregate of its
                // field; otherwise null is passed and the policy works from the shape names alone.
                if (shapeEncoding is IAggregateFieldEncodingLegendDefinition)
                {
                    var shapeEncoding1 = (IAggregateFieldEncodingLegendDefinition)shapeEncoding;
                    number = _getAggregateValue(shapeEncoding1._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), shapeEncoding1._getAggregateFieldLegendEncodingDefinition()._aggregate);
                }

                string? styleshape = this._getStyleSymbolShape();
                string? shape = this._getLegendShape();
                string? defaultShape = this._getDefaultShape();
                // The policy receives the provider list, the value and three shape candidates:
                // from the style, from the legend, and the default.
                return _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(_getDefinition()._getSymbolDefinitionProviderList(), number, styleshape, shape, defaultShape);
            }

            return null;
        }

        public IDimensionValue? _getXDimensionValue()
        {
            return _data._xValue();
        }

        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            render.beginTransform();
            // No render context is passed in, so a fresh _RenderContext is used to build the text
            // style for measuring.
            _StyleUtility._applyAllStyle(render, _getStyle(new _RenderContext()));
            ISize textsize = render.measureSingleLineString(_getText(this._stringformatting));
            _StyleUtility._clearAllStyle(render);
            // Without a symbol definition the symbol size is zero, which also leaves out the
            // margin below.
            ISize symbolsize = _getSymbolDef() != null ? this._calculateSymbolSize(textsize) : DrawingFactory.buildSize(0, 0);
            render.restoreTransform();
            // Width is symbol plus text plus the margin when the symbol has width, and height is
            // the larger of the two. Example: text 40 by 12 and symbol 10 by 10 give 50 plus the
            // margin by 12.
            return new _RectangleViewMetricsResult(DrawingFactory.buildSize(symbolsize.width + textsize.width + (symbolsize.width > 0 ? this._imageTextMargin : 0), TypeScript.Math.max(symbolsize.height, textsize.height)));
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // After base layout, symbol, number and format are recomputed from the current data,
            // which also discards any value left by an animation.
            base._layoutContent(render, context);
            this._symbolDefinition = this._calculateSymbolDefinition();
            this._number = _data._value();
            this._format = this._calculateFormat();
            this._afterShapeChanged();
        }

        protected override IGraphicsShape? _buildBackgroundGraphicsShape()
        {
            return _TextCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Turns the rectangle into a square whose side is the shorter edge, shifted along the
        /// longer edge by the length difference divided by dp.d(24). Example: 30 by 10 gives a 10
        /// by 10 square with left moved by 20 / dp.d(24).
        /// </summary>
        private IRectangle _AdjustSymbolBackground(IRectangle a)
        {
            IRectangle backgroundshape = a.clone();
            double _length = (a.width < a.height ? a.width : a.height);
            if (a.width > a.height)
            {
                backgroundshape.left = a.left + (a.width - a.height) / dp.d(24);
            }
            else if (a.height > a.width)
            {
                backgroundshape.top = a.top + (a.height - a.width) / dp.d(24);
            }

            backgroundshape.height = _length;
            backgroundshape.width = _length;
            return backgroundshape;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Drawing is delegated to _drawShape through the graphics shape interface, which is
            // this object.
            _getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Base size is dp.d(35) when the text height is zero, otherwise the text height times
        /// dp.d(41); it is then multiplied by the style's symbol size and divided by dp.d(29),
        /// giving a square size.
        /// </summary>
        private ISize _calculateSymbolSize(ISize a)
        {
            double suggestedfontsize = dp.d(29);
            double _size = dp.d(35);
            if (a.height > 0)
            {
                _size = a.height * dp.d(41);
            }

            double suggestedsymbolsize = _getStyleSymbolSize();
            _size = _size * suggestedsymbolsize / suggestedfontsize;
            return DrawingFactory.buildSize(_size, _size);
        }

        /// <summary>
        /// After the base external style, an external fill that leaves a CSS color fill copies that
        /// color into the text fill, and an external fill opacity copies the style's fill opacity
        /// into the text opacity.
        /// </summary>
        protected override void _applyDataPointExternalStyle(IStyle style)
        {
            base._applyDataPointExternalStyle(style);
            if (this._externalStyle != null)
            {
                if (this._externalStyle.fill != null)
                {
                    if (style.fill is ICssColor)
                    {
                        style.textFill = ((_CssColor)style.fill).color;
                    }
                }

                if (this._externalStyle.fillOpacity.HasValue)
                {
                    style.textOpacity = style.fillOpacity;
                }
            }
        }

        public override bool _isVisible()
        {
            // Points whose value lies outside the axes range are hidden regardless of the base
            // visibility.
            if (this.valueIsOutOfAxesRange)
            {
                return false;
            }
            else
            {
                return base._isVisible();
            }
        }

        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            // Only views on the z-level being tested can be hit.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IRectangle? backgroundshape = this._getRect();
            if (backgroundshape != null)
            {
                // A hit needs a stored rectangle that contains the point; a prediction that
                // returns false for the result turns the hit into null.
                if (backgroundshape.contains(point))
                {
                    IHitTestResult result = _createPointHitTestResult(point, null);
                    if (prediction != null)
                    {
                        if (prediction.predicate(result) == false)
                        {
                            return null;
                        }
                    }

                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// The four symbol style getters return the symbolStyle of the matching data point,
        /// selected, unselected or hover option, or null when that option is missing.
        /// </summary>
        public IStyleOption? _getSymbolStyleOption()
        {
            IDataPointStyleOption? result = this._getDataPointStyleOption();
            return result == null ? null : result.symbolStyle;
        }

        public IStyleOption? _getSelectedSymbolStyleOption()
        {
            ISelectionStyleOption? result = this._getSelectedStyleOption();
            return result == null ? null : result.symbolStyle;
        }

        public IStyleOption? _getUnselectedSymbolStyleOption()
        {
            ISelectionStyleOption? result = this._getUnselectedStyleOption();
            return result == null ? null : result.symbolStyle;
        }

        public IStyleOption? _getHoverSymbolStyleOption()
        {
            IDataPointStyleOption? result = this._getPlotView()._getHoverStyleOption();
            return result == null ? null : result.symbolStyle;
        }

        /// <summary>
        /// Computed on first use and then returned from the field.
        /// </summary>
        public ITextStyleOption? _getTextStyleOption()
        {
            if (this._textStyleOption == null)
            {
                this._textStyleOption = this._CalculateTextStyleOption();
            }

            return this._textStyleOption;
        }

        /// <summary>
        /// If exactly one of the four sources is non-null it is returned as is and none is null
        /// gives null; with two or more, a new option is merged from the dv config, plot config,
        /// data label and text option in that order.
        /// </summary>
        private ITextStyleOption? _CalculateTextStyleOption()
        {
            ITextStyleOption? dvStyle = this._getPlotDefinition()._getDvConfigOption().textStyle;
            ITextStyleOption? plotStyle = this._getPlotDefinition()._plotConfigOption.textStyle;
            ITextStyleOption? labelStyle = this._getPlotView()._getDataLabelOptionForPointView().textStyle;
            ITextStyleOption? textStyle = this._getTextOption().textStyle;
            if (textStyle == null && labelStyle == null && plotStyle == null && dvStyle == null)
            {
                return null;
            }

            if (textStyle == null && labelStyle == null && plotStyle == null)
            {
                return dvStyle;
            }

            if (textStyle == null && labelStyle == null && dvStyle == null)
            {
                return plotStyle;
            }

            if (textStyle == null && plotStyle == null && dvStyle == null)
            {
                return labelStyle;
            }

            if (labelStyle == null && plotStyle == null && dvStyle == null)
            {
                return textStyle;
            }

            _TextStyleOption merged = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, dvStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, plotStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, labelStyle);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, textStyle);
            return merged;
        }

        public ITextStyleOption? _getSelectedTextStyleOption()
        {
            if (this._selectedtextStyleOption == null)
            {
                this._selectedtextStyleOption = this._CalculateSelectedTextStyleOption();
            }

            return this._selectedtextStyleOption;
        }

        /// <summary>
        /// Same pattern with two sources: null when both are null, the other when one is null,
        /// otherwise a merge of the dv config then the plot config.
        /// </summary>
        private ITextStyleOption? _CalculateSelectedTextStyleOption()
        {
            var dgv = this._getPlotDefinition()._getDvConfigOption().selectedTextStyle;
            var pgv = this._getPlotDefinition()._plotConfigOption.selectedTextStyle;
            if (dgv == null && pgv == null)
            {
                return null;
            }

            if (dgv == null)
            {
                return pgv;
            }

            if (pgv == null)
            {
                return dgv;
            }

            _TextStyleOption merged = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, dgv);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, pgv);
            return merged;
        }

        public ITextStyleOption? _getUnselectedTextStyleOption()
        {
            if (this._unselectedtextStyleOption == null)
            {
                this._unselectedtextStyleOption = this._CalculateUnselectedTextStyleOption();
            }

            return this._unselectedtextStyleOption;
        }

        private ITextStyleOption? _CalculateUnselectedTextStyleOption()
        {
            var dgv = this._getPlotDefinition()._getDvConfigOption().unselectedTextStyle;
            var pgv = this._getPlotDefinition()._plotConfigOption.unselectedTextStyle;
            if (dgv == null && pgv == null)
            {
                return null;
            }

            if (dgv == null)
            {
                return pgv;
            }

            if (pgv == null)
            {
                return dgv;
            }

            _TextStyleOption merged = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, dgv);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(merged, pgv);
            return merged;
        }

        public ITextStyleOption? _getHoverTextStyleOption()
        {
            // No hover text style is provided for this view.
            return null;
        }

        /// <summary>
        /// Returns null unless a legend size exists; the font size starts at dp.d(33), or the
        /// parsed fontSize of the text style option, then adds the legend size times dp.a(2) and is
        /// returned as a string.
        /// </summary>
        public string? _getTextFontSize()
        {
            double? size = this._getLegendSize();
            if (size.HasValue)
            {
                double fontsize = dp.d(33);
                var textstyleoption = this._getTextStyleOption();
                if (textstyleoption != null)
                {
                    if (textstyleoption.fontSize != null)
                    {
                        fontsize = Functions.parseFloat(textstyleoption.fontSize);
                    }
                }

                double factor = dp.a(2);
                double? addition = size * factor;
                double? size1 = fontsize + addition;
                return NumberExtension.toString(size1);
            }

            return null;
        }
    }
}
