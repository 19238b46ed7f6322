    /*
     * Label of a legend item: it lazily builds one _TextView from the owning legend item's title
     * and forwards measuring, layout and rendering to it. Text overflow, alignment, the normal
     * text style and the hover style are each resolved from a chain of options, running from the
     * legend view's own option through the plot area and the global config. The two styles are
     * cached after their first build. Hover changes and the filtered state of the item's data are
     * pushed into the text view. Hit testing checks the text view's rectangle before deferring to
     * the base view.
     */
    using System.Collections.Generic;

    using GrapeCity.DataVisualization.Options;

    namespace GrapeCity.DataVisualization.Chart
    {
        public class _LegendItemLabelView : _RectangleLayoutView<IView>, ILegendItemLabelView, IRectangleView, IView, IQueryInterface, IHoverView, ILabelView, IRectangleViewMetrics, IRectangleLayoutView, ILegendItemLabelModel, IViewModel, IModel, IShapeModel
        {
            /// <summary>
            /// Created on first use by _textView and cleared by _resetTextView. It holds the
            /// overflow, styles and alignment that were in effect when it was built.
            /// </summary>
            private ITextView _textView0;
            /// <summary>
            /// Cached label text style. Nothing here clears it or the hover style cache, so a
            /// rebuilt text view reuses the same style objects.
            /// </summary>
            private IStyle _style;
            private IStyle _labelTextHoverStyle;
            private bool _isHover0;

            public _LegendItemLabelView(IView ownerView) : base(ownerView) { }

            public ElementType type => ElementType.legendLabel;

            public IViewModel parent => this.parentView;

            /// <summary>
            /// The label text comes from the owning legend item's title. When the owner is not an
            /// ILegendItemView, the cast yields null and reading this property throws.
            /// </summary>
            public string text => this.parentView.title;

            /// <summary>
            /// A new list is built on every access, holding one rectangle shape taken from the text
            /// view's current rectangle center and size.
            /// </summary>
            public List<IShape> shapes
            {
                get
                {
                    var shapes = new List<IShape>
                    {
                        this._makeLabelTextShape()
                    };
                    return shapes;
                }
            }

            /// <summary>
            /// Takes the first non-null overflow in this order: the legend view option, the plot
            /// area's legend option, the config's legend option, the plot area's text style, then
            /// the config's text style. It falls back to wrap when all of them are unset, so a plot
            /// area legend setting wins over a config legend setting.
            /// </summary>
            public TextOverflow _textOverflow()
            {
                var legendview = this.parentView._getLegendView();
                var define = legendview._getPlotAreaView()._getDefinition();
                var option = legendview._option;
                TextOverflow? textOverflow = option != null && option.textStyle != null ? option.textStyle.overflow : null;
                var globalOption = define._plotAreaOption.legend;
                if (textOverflow == null && globalOption != null)
                {
                    if (globalOption.textStyle != null)
                    {
                        textOverflow = globalOption.textStyle.overflow;
                    }
                }
                var dvOption = define._getDvConfigOption().legend;
                if (textOverflow == null && dvOption != null)
                {
                    if (dvOption.textStyle != null)
                    {
                        textOverflow = dvOption.textStyle.overflow;
                    }
                }
                if (textOverflow == null && define._plotAreaOption.textStyle != null)
                {
                    textOverflow = define._plotAreaOption.textStyle.overflow;
                }
                if (textOverflow == null && define._getDvConfigOption().textStyle != null)
                {
                    textOverflow = define._getDvConfigOption().textStyle.overflow;
                }
                return _EnumExtension._toNonNullEnum(textOverflow, TextOverflow.wrap);
            }

            /// <summary>
            /// Forwards the current hover flag to the text view, creating the view first if it does
            /// not exist yet.
            /// </summary>
            protected void _onHoverChanged()
            {
                this._textView()._updateHover(this._isHover());
            }

            private ILegendItemView parentView => this._owner as ILegendItemView;

            /// <summary>
            /// Only the text view is dropped. The next _textView call rebuilds it with freshly
            /// resolved overflow and alignment but with the cached styles.
            /// </summary>
            protected void _resetTextView()
            {
                this._textView0 = null;
            }
            protected ITextView _textView()
            {
                if (this._textView0 == null)
                {
                    this._textView0 = new _TextView(this, this.text, this._textOverflow(), this._paddings(), HAlign.left, VAlign.center, this._makeLabelTextStyle(), this._makeLabelTextHoverStyle(), this._labelTextAlignment(), null);
                }
                return this._textView0;
            }

            /// <summary>
            /// Starts from an empty style and applies text style options from broadest to
            /// narrowest: config text style, plot area text style, config legend, plot area legend,
            /// the legend view option, and finally the legend item's own text style. Later sources
            /// are applied on top of earlier ones, which is the reverse of the first-non-null order
            /// used by _textOverflow and gives the same winner.
            /// </summary>
            private IStyle _makeLabelTextStyle()
            {
                if (this._style == null)
                {
                    var style = _StyleUtility._buildStyle(
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null
                    );
                    var legendview = this.parentView._getLegendView();
                    var globalOption_1 = legendview._getPlotAreaView()._getDefinition()._getDvConfigOption().textStyle;
                    _OptionUtility._applyTextStyleOption(style, globalOption_1);
                    var globalOption_2 = legendview._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle;
                    _OptionUtility._applyTextStyleOption(style, globalOption_2);
                    var dvConfigLegendoption = this.parentView._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                    if (dvConfigLegendoption != null)
                    {
                        if (dvConfigLegendoption.textStyle != null)
                        {
                            _OptionUtility._applyTextStyleOption(style, dvConfigLegendoption.textStyle);
                        }
                    }
                    var legendoption = legendview._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                    if (legendoption != null)
                    {
                        if (legendoption.textStyle != null)
                        {
                            _OptionUtility._applyTextStyleOption(style, legendoption.textStyle);
                        }
                    }
                    var option = legendview._option;
                    _OptionUtility._applyTextStyleOption(style, option.textStyle);
                    _OptionUtility._applyTextStyleOption(style, this.parentView._textStyle());
                    this._style = style;
                }
                return this._style;
            }

            /// <summary>
            /// Layers only hover options: the config legend first, then the plot area legend, then
            /// the legend view's own hoverStyle. General text styles do not enter the hover style.
            /// </summary>
            private IStyle _makeLabelTextHoverStyle()
            {
                if (this._labelTextHoverStyle == null)
                {
                    var legendview = this.parentView._getLegendView();
                    var globalOption_1 = legendview._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                    var ret = _StyleUtility._buildStyle(
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null
                    );
                    if (globalOption_1 != null)
                    {
                        if (globalOption_1.hoverStyle != null)
                        {
                            _OptionUtility._applyTextStyleOption(ret, globalOption_1.hoverStyle);
                        }
                    }
                    var globalOption_2 = legendview._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                    if (globalOption_2 != null)
                    {
                        if (globalOption_2.hoverStyle != null)
                        {
                            _OptionUtility._applyTextStyleOption(ret, globalOption_2.hoverStyle);
                        }
                    }
                    var options = legendview._option;
                    _OptionUtility._applyTextStyleOption(ret, options.hoverStyle);
                    this._labelTextHoverStyle = ret;
                }
                return this._labelTextHoverStyle;
            }

            /// <summary>
            /// Uses the same source order as _textOverflow but has no default. When every source
            /// leaves alignment unset it returns null, and that null is passed to the text view.
            /// </summary>
            private HAlign? _labelTextAlignment()
            {
                var _curPlotAreaDefine = this.parentView._getLegendView()._getPlotAreaView()._getDefinition();
                var legendview = this.parentView._getLegendView();
                var legOption = legendview._option;
                var alignment = legOption?.textStyle?.alignment;
                var globalOption = _curPlotAreaDefine._plotAreaOption.legend;
                if (alignment == null && globalOption != null)
                {
                    if (globalOption.textStyle != null)
                    {
                        alignment = globalOption.textStyle.alignment;
                    }
                }
                var dvConfigLegendoption = _curPlotAreaDefine._getDvConfigOption().legend;
                if (alignment == null && dvConfigLegendoption != null)
                {
                    if (dvConfigLegendoption.textStyle != null)
                    {
                        alignment = dvConfigLegendoption.textStyle.alignment;
                    }
                }
                if (alignment == null && _curPlotAreaDefine._plotAreaOption.textStyle != null)
                {
                    alignment = _curPlotAreaDefine._plotAreaOption.textStyle.alignment;
                }
                if (alignment == null && _curPlotAreaDefine._getDvConfigOption().textStyle != null)
                {
                    alignment = _curPlotAreaDefine._getDvConfigOption().textStyle.alignment;
                }
                return alignment;
            }

            private IShape _makeLabelTextShape()
            {
                var rect = this._textView()._getRectangle();
                return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
            }

            protected override IPaddingOption _paddings()
            {
                // All four padding values are passed as null.
                return _PaddingUtility._buildPadding(null, null, null, null);
            }

            /// <summary>
            /// The external style is reassigned on every measure. Switching the item's data between
            /// filtered and unfiltered therefore takes effect on the next measure without
            /// rebuilding the text view.
            /// </summary>
            protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
            {
                var view = this._textView();

                view._externalStyle = this._filterStyle(this.parentView);
                return view._measure(render, suggestedSize);
            }

            private IStyle _filterStyle(ILegendItemView a)
            {
                // Returns the legend item's filtered-out label style only while its data is marked
                // filtered. Otherwise null replaces any external style set earlier.
                return a._data._filtered ? a._getFilteredOutLabelStyle() : null;
            }

            /// <summary>
            /// Layout and render go straight to the text view. Render does not pass the given
            /// rectangle, so it draws with what the text view stored during layout.
            /// </summary>
            protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
            {
                var view = this._textView();

                view._layout(render, rectangle, context);
            }

            protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
            {
                var view = this._textView();

                view._render(render, context);
            }

            /// <summary>
            /// A view on another z-level returns null without consulting the base. A hit inside the
            /// text rectangle that the prediction rejects also returns null rather than falling
            /// back to base._hitTest. Only points outside the rectangle, or an unset rectangle,
            /// reach the base.
            /// </summary>
            public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
            {
                if (this._zLevel != currentZLevel)
                {
                    return null;
                }
                IHitTestResult result = null;
                var rect = this._textView()._getRectangle();
                if (rect != null)
                {
                    if (rect.contains(point))
                    {
                        result = new HitTestResult(
                                point,
                                this,
                                this,
                                ElementType.legendLabel,
                                null);
                        if (prediction != null)
                        {
                            if (!prediction.predicate(result))
                            {
                                return null;
                            }
                        }
                        return result;
                    }
                }
                return base._hitTest(point, currentZLevel, prediction);
            }

            public string _getText()
            {
                var text = this.text;
                return text;
            }

            public bool _isHover()
            {
                return this._isHover0;
            }

            /// <summary>
            /// Notifies only on a real change, so repeated calls with the same value leave the text
            /// view alone.
            /// </summary>
            public void _updateHover(bool value)
            {
                if (this._isHover0 != value)
                {
                    this._isHover0 = value;
                    this._onHoverChanged();
                }
            }

            /// <summary>
            /// Returns itself for ILegendItemLabelView and IHoverView, matched by exact name. Any
            /// other name, including the other interfaces this class implements, is passed to the
            /// base.
            /// </summary>
            public override IQueryInterface queryInterface(string name)
            {
                if (name == "ILegendItemLabelView" || name == "IHoverView")
                {
                    return this;
                }
                else
                {
                    return base.queryInterface(name);
                }
            }
        }
    }
