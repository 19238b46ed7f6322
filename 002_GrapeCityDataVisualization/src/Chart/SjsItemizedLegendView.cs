/*
 * Builds an itemized legend view whose spacing, margins and padding come from a legend manager
 * option and from text style and padding options set at the config, plot-area and legend levels.
 * _measure must run before _layout. It caps the legend at 95% of the plot area along its
 * orientation and, when the legend option gives both width and height, measures again at that hint
 * size and keeps the result in _itemizedSize. _layout reads that stored size, places the rectangle
 * from left/top fractions of the dv view, shifts it back inside the plot area, and records the
 * size in the render context. Content and item views are created as the Sjs subclasses, which read
 * _itemSpace and the manager option back from this view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class SjsItemizedLegendView : _ItemizedLegendView
    {
        /// <summary>
        /// Set only by _measure; while it is null, _layout does nothing at all.
        /// </summary>
        private ISize _itemizedSize;
        /// <summary>
        /// Supplies the scrollable flag, the margin choice and, through _sjsOption, the symbol size
        /// used by SjsLegendItemView.
        /// </summary>
        private readonly ISjsLegendViewManagerOption _sjsLegendOption;

        public SjsItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel data, ISjsLegendViewManagerOption option) : base(plotAreaView, data)
        {
            this._sjsLegendOption = option;
        }

        public ISjsLegendViewManagerOption _sjsOption()
        {
            return this._sjsLegendOption;
        }

        public override bool _scrollable()
        {
            return this._sjsLegendOption.scrollable;
        }

        protected override ILegendContentView _createContentView()
        {
            return new SjsItemizedLegendContendView(this, this._createItemViews());
        }

        protected override ILegendItemView _createItemView(ILegendItemDataModel data)
        {
            return new SjsLegendItemView(this, data);
        }

        protected override double _titleSpace()
        {
            return 11;
        }

        public double _itemSpace()
        {
            // A quarter of the resolved font size: 12 gives 3, and the fallback size 7 gives 1.75.
            // SjsLegendItemView._itemSpace returns this value.
            return this._getFontSize() * 0.25;
        }

        public double _getFontSize()
        {
            // Starts from an empty style. Text styles are applied in the order config legend, then
            // plot-area legend, then this legend's own option, which goes last.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            // The do/while(false) runs its body exactly once.
            do
            {
                var legendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                if (legendOption != null
                    && legendOption.textStyle != null)
                {
                        _OptionUtility._applyTextStyleOption(style, legendOption.textStyle);
                }

                var plotAreaLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                if (plotAreaLegendOption != null
                    && plotAreaLegendOption.textStyle != null)
                {
                        _OptionUtility._applyTextStyleOption(style, plotAreaLegendOption.textStyle);
                }
            } while (false);
            _OptionUtility._applyTextStyleOption(style,this._option.textStyle);

            if (style.fontSize == null)
            {
                // Used when no layer set a font size.
                return 7;
            }
            return Functions.parseFloat(style.fontSize);
        }

        public override IMarginOption _margin()
        {
            // Left and Right positions put 6 in the second and fourth arguments of _buildMargin.
            // Any other excelPosition value puts 6 in the first and third.
            if (this._sjsLegendOption.showLegendWithoutOverlappingChart)
            {
                var excelPosition = this._sjsLegendOption.excelPosition;
                switch (excelPosition)
                {
                    case SjsLegendPosition.Left:
                    case SjsLegendPosition.Right:
                        {
                            return _MarginUtility._buildMargin(0, 6, 0, 6);
                        }
                    default:
                        {
                            return _MarginUtility._buildMargin(6, 0, 6, 0);
                        }
                }
            }
            // When overlapping the chart is allowed, there is no margin.
            return _MarginUtility._buildMargin(0, 0, 0, 0);
        }

        protected override IPaddingOption _paddings()
        {
            // The first non-null padding wins, searched from most specific to least: this legend,
            // then the plot-area legend, then the config legend. This is the reverse of the order
            // used for font size. If none is set, the padding is built from all nulls.
            var padding = _option.padding;
            if (padding != null)
            {
                return padding;
            }
            var plotAreaOptionLegende = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            padding = plotAreaOptionLegende != null ? plotAreaOptionLegende.padding : null;
            if (padding != null)
            {
                return padding;
            }

            var dvConfigLegend = _getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            padding = dvConfigLegend != null ? dvConfigLegend.padding : null;
            if (padding != null)
            {
                return padding;
            }

            return _PaddingUtility._buildPadding(null, null, null, null);

        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Only the dimension along the orientation is set; the other stays 0. A horizontal
            // legend in a plot area 400 wide gets 380×0.
            var maxSize = DrawingFactory.buildSize(0,0);
            if (_contentView()._orientation() == Orientation.Horizontal)
            {
                maxSize.width = this._getPlotAreaView()._getRectangle().width * 0.95;
            }
            else
            {
                maxSize.height = this._getPlotAreaView()._getRectangle().height * 0.95;
            }
            // This first measurement is what the method returns, even when a hint size exists.
            var result = base._measure(render, maxSize);

            var hintSize = this._calculateHintSize(this._getPlotAreaView()._getRectangle().size);
            // Defaults the stored size to the capped measurement.
            _itemizedSize = result._size.clone();
            if (hintSize != null)
            {
                // A second measure at the hint size replaces only the stored size that _layout
                // will use.
                this._itemizedSize = base._measure(render, hintSize)._size;
            }
            return result;
        }

        private ISize _calculateHintSize(ISize availableSize)
        {
            var legendOption = this._option;
            // A hint exists only when both width and height are set; otherwise this returns null
            // and the capped size is kept.
            if (legendOption.width!=null&& legendOption.height != null)
            {
                var maxSize = DrawingFactory.buildSize(0,0);

                switch (this._option.width.type)
                {
                    case ValueOptionType.Percentage:
                        // Percentage values multiply directly, so 0.3 of an available width of 500
                        // gives 150. Any other type is taken as an absolute size.
                        maxSize.width = availableSize.width * (double)legendOption.width.value;
                        break;
                    default:
                        maxSize.width = (double)legendOption.width.value;
                        break;
                }
                if (this._option.height.type == ValueOptionType.Percentage)
                {
                    maxSize.height = availableSize.height * (double)legendOption.height.value;

                }
                else
                {
                    maxSize.height = (double)legendOption.height.value;
                }
                return maxSize;
            }
            return null;
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._itemizedSize != null)
            {
                var plotAreaRect = _getPlotAreaView()._getRectangle();
                var dvViewRect = _getPlotAreaView()._getDvView()._getRectangle();
                var legendOption = _legendsOption();
                // Keeps the incoming top-left corner but uses the stored size in place of the
                // incoming rectangle's size.
                var newRect = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, this._itemizedSize.width, this._itemizedSize.height);
                var leftOption = legendOption.left;
                if (leftOption != null)
                {
                    // The left fraction is measured across the dv view and kept no further left
                    // than the plot area. With dv left 0, width 800 and left 0.1, this gives 80;
                    // if the plot area starts at 100, the result is 100.
                    newRect.left = Math.max(new double?[] { dvViewRect.left + dvViewRect.width * leftOption, plotAreaRect.left });
                }
                var topOption = legendOption.top;
                if (topOption!=null)
                {
                    newRect.top = Math.max(new double?[] { dvViewRect.top + dvViewRect.height * topOption, plotAreaRect.top });
                }
                // Moves the rectangle left by its overflow past the plot area's right edge. A
                // right edge of 520 against a plot-area right of 500 moves left by 20.
                if (newRect.right > plotAreaRect.right)
                {
                    newRect.left = newRect.left - (newRect.right - plotAreaRect.right);
                }
                if (newRect.bottom > plotAreaRect.bottom)
                {
                    newRect.top = newRect.top - (newRect.bottom - plotAreaRect.bottom);
                }
                // Records the final size in the context before the base layout runs.
                context._originalLegendSize = DrawingFactory.buildSize(newRect.width, newRect.height);
                base._layout(render, newRect, context);

            }
        }
    }
}
