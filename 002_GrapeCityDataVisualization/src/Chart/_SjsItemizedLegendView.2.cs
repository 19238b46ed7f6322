/*
 * Itemized legend view driven by spreadsheet-style legend options. It builds its content and item
 * views as Sjs subclasses, and item spacing comes from a font size layered from the config,
 * plot-area and own text styles. Margins depend on the configured position. _measure stores a
 * measured size that _layout then places inside the plot area, so _layout does nothing until
 * _measure has run.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsItemizedLegendView : _ItemizedLegendView
    {
        /// <summary>
        /// Supplies showLegendWithoutOverlappingChart and excelPosition here, and symbolSize to the
        /// item views through _sjsOption.
        /// </summary>
        readonly ISjsLegendViewManagerOption _viewManagerOption;
        /// <summary>
        /// Null until _measure runs; _layout checks it and skips all layout while it is still null.
        /// </summary>
        private ISize _measuredSize;

        public _SjsItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data, ISjsLegendViewManagerOption option) : base(plotAreaView, data){ _viewManagerOption = option;}
        public ISjsLegendViewManagerOption _sjsOption()
        {
            return _viewManagerOption;
        }

        /// <summary>
        /// The legend never scrolls, so items that do not fit inside the measured size are not
        /// reachable by scrolling.
        /// </summary>
        public override bool _scrollable()
        {
            return false;
        }

        protected override ILegendContentView _createContentView()
        {
            return new _SjsItemizedLegendContendView(this, this._createItemViews());
        }

        protected override ILegendItemView _createItemView(ILegendItemDataModel data)
        {
            return new _SjsLegendItemView(this, data);
        }

        /// <summary>
        /// Title space is a fixed 29 whatever the font size.
        /// </summary>
        protected override double _titleSpace()
        {
            return 29;
        }

        /// <summary>
        /// Scales with font size: the default of 11 gives 440.
        /// </summary>
        public double _itemSpace()
        {
            return this._getFontSize() * 40;
        }

        /// <summary>
        /// Text styles are merged in order: DV config legend, then plot-area legend, then this
        /// legend's own option, so later layers override earlier ones. For example, a config
        /// fontSize of "12" and an own fontSize of "14" yield 14. If no layer sets fontSize, the
        /// result is 11.
        /// </summary>
        public double _getFontSize()
        {
            IStyle style;
            IGlobalLegendOption dvLegendOption, plotAreaLegendOption;

            dvLegendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (dvLegendOption != null) {
                if (dvLegendOption.textStyle != null) {
                    _OptionUtility._applyTextStyleOption(style, dvLegendOption.textStyle);
                }
            }
            plotAreaLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (plotAreaLegendOption != null) {
                if (plotAreaLegendOption.textStyle != null) {
                    _OptionUtility._applyTextStyleOption(style, plotAreaLegendOption.textStyle);
                }
            }
            // The own text style is applied last, without the null check used for the other two
            // layers.
            _OptionUtility._applyTextStyleOption(style, base._option.textStyle);
            if ((style.fontSize) != null) {
                return (DataVisualization.TypeScript.Functions.parseFloat(style.fontSize));
            }
            else {
                return 11;
            }
        }

        /// <summary>
        /// A non-zero margin applies only when the legend must not overlap the chart. Top and
        /// Bottom positions put 6 in the second and fourth arguments, and every other position puts
        /// it in the first and third.
        /// </summary>
        public override IMarginOption _margin()
        {
            if (this._viewManagerOption.showLegendWithoutOverlappingChart) {
                var o = this._viewManagerOption.excelPosition;

                if (o == SjsLegendPosition.Top || o == SjsLegendPosition.Bottom) {
                    return _MarginUtility._buildMargin(0, 6, 0, 6);
                }
                return _MarginUtility._buildMargin(6, 0, 6, 0);
            }
            return _MarginUtility._buildMargin(0, 0, 0, 0);
        }

        /// <summary>
        /// Unlike font size, padding is not merged: the first non-null value wins, checked in the
        /// order own, plot area, DV config. If none is set, it falls back to a padding built from
        /// all nulls.
        /// </summary>
        protected override IPaddingOption _paddings()
        {
            IPaddingOption padding;

            padding = _option.padding;
            if (padding != null) {
                return padding;
            }
            {
                IGlobalLegendOption plotAreaLegendOption;

                plotAreaLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;

                padding = ((plotAreaLegendOption!=null)? plotAreaLegendOption.padding :null);

                if (padding != null) {
                    return padding;
                }
            }
            {
                IGlobalLegendOption dvLegendOption;

                dvLegendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;

                padding = ((dvLegendOption!=null)? dvLegendOption.padding :null);

                if (padding != null) {
                    return padding;
                }
            }
            return _PaddingUtility._buildPadding(null, null, null, null);
        }

        /// <summary>
        /// suggestedSize is ignored. The measure size is 95% of the plot area along the content
        /// orientation and 6 across it. For a horizontal legend in a 400-wide plot area that gives
        /// 380 by 6. The first-pass result is always returned, but when a fixed size exists,
        /// _measuredSize is overwritten by a second measure at that size.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            ISize o, fixedSize;
            IRectangleViewMetricsResult result;

            // Only the axis along the orientation is set to a fraction of the plot area, so
            // items can spread along it. The cross axis stays at 6 and is left to the base
            // measure.
            o = DrawingFactory.buildSize(6, 6);
            if (this._contentView()._orientation() == Orientation.Horizontal) {
                o.width  = this._getPlotAreaView()._getRectangle().width * 0.95;
            }
            else {
                o.height  = this._getPlotAreaView()._getRectangle().height * 0.95;
            }
            result = base._measure(render, o);
            // Cloned so later changes to the returned result do not alter the stored size.
            this._measuredSize  = result._size.clone();
            fixedSize  = this._calculateFixedSize(this._getPlotAreaView()._getRectangle().size);
            if (fixedSize != null) {
                this._measuredSize  = base._measure(render, fixedSize)._size;
            }
            return result;
        }

        /// <summary>
        /// Returns a size only when both width and height are set, and null otherwise. Star values
        /// are fractions of the plot area, so Star 0.5 on a 400-wide area gives 200; other types
        /// use the value as-is.
        /// </summary>
        private ISize _calculateFixedSize(ISize plotAreaSize)
        {
            var option = this._option;

            if (option.width != null && option.height != null) {
                var size = DrawingFactory.buildSize(0, 0);

                if (option.width.type == ValueOptionType.Star) {
                    size.width  = plotAreaSize.width * option.width.value;
                }
                else {
                    size.width  = option.width.value;
                }
                if (option.height.type == ValueOptionType.Star) {
                    size.height  = plotAreaSize.height * option.height.value;
                }
                else {
                    size.height  = option.height.value;
                }
                return size;
            }
            return null;
        }

        /// <summary>
        /// The rectangle starts at the given top-left with the measured size. Legend left/top
        /// options are fractions of the DV view rectangle, never placed before the plot area's
        /// left/top. An edge that overflows the plot area's right or bottom is shifted back.
        /// Example: DV left 0, width 1000, left 0.9 gives 900; a width of 200 ends at 1100, past a
        /// plot right of 1000, so left moves to 800.
        /// </summary>
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._measuredSize != null) {
                IRectangle legendRect, plotRect, dvRect;
                ILegendsOption legendsOption;

                plotRect  = this._getPlotAreaView()._getRectangle();
                legendRect  = DrawingFactory.buildRectangle(rectangle.left,  rectangle.top, this._measuredSize.width, this._measuredSize.height);
                dvRect  = this._getPlotAreaView()._getDvView()._getRectangle();
                legendsOption  = this._legendsOption();
                {
                    var o = legendsOption.left;

                    if (o != null) {
                        legendRect.left  = GrapeCity.DataVisualization.TypeScript.Math.max(dvRect.left + dvRect.width * o, plotRect.left);
                    }
                }
                {
                    var o = legendsOption.top;

                    if (o != null) {
                        legendRect.top  = GrapeCity.DataVisualization.TypeScript.Math.max(dvRect.top + dvRect.height * o, plotRect.top);
                    }
                }
                if (legendRect.right > plotRect.right) {
                    legendRect.left  = legendRect.left - (legendRect.right - plotRect.right);
                }
                if (legendRect.bottom > plotRect.bottom) {
                    legendRect.top  = legendRect.top - (legendRect.bottom - plotRect.bottom);
                }
                // The size is recorded in the context before base layout runs.
                context._originalLegendSize  = DrawingFactory.buildSize(legendRect.width, legendRect.height);
                base._layout(render, legendRect, context);
            }
        }
    }
}
