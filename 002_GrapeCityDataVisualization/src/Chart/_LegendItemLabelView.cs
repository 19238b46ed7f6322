/*
 * Draws the text label of one legend item as a rectangle-layout view. Measuring, layout, rendering
 * and hit testing are handed to a text view that is built on demand and then cached. That text
 * view is built from the owner's title, an overflow mode, paddings, a merged normal style, a
 * merged hover style and a horizontal alignment, each looked up through several option layers.
 * Hover changes are passed on to the same text view. Before each measure, a filtered-out style is
 * attached when the owning item's data is filtered.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLabelView : _RectangleLayoutView<ILegendItemView>, ILegendItemLabelView
    {
        /// <summary>
        /// Created on the first _textView call and reused until _resetTextView clears it; measure,
        /// layout, render, hover and hit test all use this one instance.
        /// </summary>
        private ITextView _textViewInstance;
        private IStyle _style;
        private IStyle _hoverStyle;
        /// <summary>
        /// Starts false and changes only through _updateHover.
        /// </summary>
        private bool _hover = false;

        public _LegendItemLabelView(ILegendItemView ownerView) : base(ownerView)
        {
            
        }

        protected void _onHoverChanged()
        {
            this._textView()._updateHover(this._isHover());
        }

        protected void _resetTextView()
        {
            // The next _textView call rebuilds the text view with the current text, overflow and
            // alignment; the cached _style and _hoverStyle are kept and reused.
            this._textViewInstance = null;
        }

        protected ITextView _textView()
        {
            if (this._textViewInstance == null)
            {
                // The text is placed left and vertically centered inside the text view's box; the
                // resolved horizontal alignment is passed as a separate argument.
                this._textViewInstance = new _TextView(this, 
                    this.text, 
                    this._textOverflow(), 
                    this._paddings(),
                    HAlign.Left, VAlign.Middle, 
                    this._getStyle(), this._getHoverStyle(), 
                    this._getHorizontalAlignment(),
                    null);
            }

            return this._textViewInstance;
        }

        private IStyle _getStyle()
        {
            // Built once and cached, so the layers are read only on the first call.
            if (this._style == null)
            {
                // Layers are applied from broadest to narrowest: the config-wide text style, the
                // plot-area text style, the config legend text style, the plot-area legend text
                // style, this legend's text style, then the owning item's own text style.
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

                var globaldvConfigDefaultStyle = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().textStyle;
                _OptionUtility._applyTextStyleOption(style, globaldvConfigDefaultStyle);

                var globalOptionDefaultStyle = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle;
                _OptionUtility._applyTextStyleOption(style, globalOptionDefaultStyle);

                IGlobalLegendOption dvConfig = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                // Guarded because either legend section may be absent; the legend's own option and
                // the item style are applied without a null check.
                if (dvConfig?.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, dvConfig.textStyle);
                }

                var legend = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption
                    .legend;
                if (legend?.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, legend.textStyle);
                }

                _OptionUtility._applyTextStyleOption(style, this._owner._getLegendView()._option.textStyle);
                _OptionUtility._applyTextStyleOption(style, this._owner._textStyle());

                this._style = style;
            }
            return this._style;
        }

        private IStyle _getHoverStyle()
        {
            if (this._hoverStyle == null)
            {
                // Hover styling uses only legend-level hover styles (config, plot area, then this
                // legend), not the general text styles.
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                IGlobalLegendOption dvConfig = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                if (dvConfig?.hoverStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, dvConfig.hoverStyle);
                }

                var definition = this._owner._getLegendView()._getPlotAreaView()._getDefinition()._plotAreaOption
                    .legend;
                if (definition?.hoverStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, definition.hoverStyle);
                }

                _OptionUtility._applyTextStyleOption(style, this._owner._getLegendView()._option.hoverStyle);

                this._hoverStyle = style;
            }
            return this._hoverStyle;
        }

        private HAlign? _getHorizontalAlignment()
        {
            var plotArea = this._owner._getLegendView()._getPlotAreaView()._getDefinition();
            var legend = this._owner._getLegendView()._option;
            // The lookup runs from narrowest to broadest and stops at the first non-null
            // alignment: this legend, the plot-area legend, the config legend, the plot-area text,
            // then the config text. If every layer is null, null is returned and the text view
            // gets no alignment.
            HAlign? horizontalAlignment = legend?.textStyle?.alignment;
            var globalOption = plotArea._plotAreaOption.legend;
            if (horizontalAlignment == null)
            {
                horizontalAlignment = globalOption?.textStyle?.alignment;
            }

            var dvConfigOption = plotArea._getDvConfigOption().legend;
            if (horizontalAlignment == null)
            {
                horizontalAlignment = dvConfigOption?.textStyle?.alignment;
            }

            if (horizontalAlignment == null)
            {
                horizontalAlignment = plotArea._plotAreaOption.textStyle?.alignment;
            }

            if (horizontalAlignment == null)
            {
                horizontalAlignment = plotArea._getDvConfigOption().textStyle?.alignment;
            }

            return horizontalAlignment;
        }

        private IShape _shape()
        {
            var rect = this._textView()._getRectangle();
            // Rotation is 0; the shape is rebuilt from the text view's current rectangle on each
            // call, so it matches the last layout.
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
        }

        protected override IPaddingOption _paddings()
        {
            return _PaddingUtility._buildPadding();
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            var textView = this._textView();
            // Set before every measure, so a change in the item's filtered state takes effect at
            // the next measure; null clears a previously applied filtered style.
            textView._externalStyle = this._getFilterStyle(this._owner);
            return textView._measure(render, suggestedSize);
        }

        private IStyle _getFilterStyle(ILegendItemView item)
        {
            if (item._data._filtered)
            {
                return item._getFilteredOutLabelStyle();
            }

            return null;
        }


        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._render(render, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A view on another z-level returns null right away, without calling the base test.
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
                    result = new HitTestResult(point, this, this, ElementType.Legend, null);

                    // When the prediction rejects the hit, the method returns null instead of
                    // falling back to the base class.
                    if (prediction != null && !prediction.predicate(result))
                    {
                        return null;
                    }

                    return result;
                }
            }

            // Reached when the text view has no rectangle or the point lies outside it.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public ElementType type => ElementType.Legend;

        public IViewModel parent => _ViewUtility._findViewModel(this._owner);

        public string text => _owner._getTitle();

        /// <summary>
        /// A new single-element list is built on each access.
        /// </summary>
        public List<IShape> shapes => new List<IShape>() { this._shape() };

        public TextOverflow _textOverflow()
        {
            var plotArea = this._owner._getLegendView()._getPlotAreaView()._getDefinition();
            var legend = this._owner._getLegendView()._option;
            // Uses the same narrowest-to-broadest lookup as _getHorizontalAlignment; when every
            // layer is null the result defaults to Ellipsis.
            TextOverflow? textOverflow = legend?.textStyle?.overflow;
            var globalOption = plotArea._plotAreaOption.legend;
            if (textOverflow == null)
            {
                textOverflow = globalOption?.textStyle?.overflow;
            }

            var dvConfigOption = plotArea._getDvConfigOption().legend;
            if (textOverflow == null)
            {
                textOverflow = dvConfigOption?.textStyle?.overflow;
            }

            if (textOverflow == null)
            {
                textOverflow = plotArea._plotAreaOption.textStyle?.overflow;
            }

            if (textOverflow == null)
            {
                textOverflow = plotArea._getDvConfigOption().textStyle?.overflow;
            }

            return _EnumExtension._toNonNullEnum(textOverflow, TextOverflow.Ellipsis);
        }

        public string _getText()
        {
            return this.text;
        }

        public bool _isHover()
        {
            return this._hover;
        }

        public void _updateHover(bool value)
        {
            // A call with the current value does nothing, so the text view is told only about real
            // changes.
            if (this._hover != value)
            {
                this._hover = value;

                this._onHoverChanged();
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Returns this instance for each of these interface names; any other name is passed to
            // the base class.
            if (name == "ILegendItemView" || name == "ILegendItemLabelView" || name == "ILegendItemLabelModel" ||
                name == "IShapeModel" || name == "IHoverView")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
