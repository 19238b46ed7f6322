/*
 * Represents one tick of a gradient legend: a value, its label text, and positions that a layouter
 * assigns. Measuring sets the label size. Layout turns the assigned start, end and label center
 * into a line shape and a text shape, and rendering draws those shapes. The text style is built
 * from the owning axis view's legend and plot area options in the same layered order the axis view
 * uses.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _GradientLegendTick : _BaseView<_ColorLegendAxisView>, ILabelView
    {
        private readonly string _colorText;
        private readonly bool _isHorizontal;
        private ILineGraphicsShape _tick;
        private ITextGraphicsShape _text;
        /// <summary>
        /// Starts at zero and is readable and writable by whatever positions the ticks.
        /// </summary>
        private double _actualDistance;

        private IPoint _start;
        private IPoint _end;
        private IPoint _labelBottomCenter;

        private double __value;

        private ISize _size;

        public _GradientLegendTick(_ColorLegendAxisView ownerView, double tick, string text, bool isHorizontal) :
            base(ownerView)
        {
            this._actualDistance = 0;
            this.__value = tick;
            this._colorText = text;
            this._isHorizontal = isHorizontal;
        }

        public double actualDistance
        {
            get { return this._actualDistance; }
            set { this._actualDistance = value; }
        }

        public IPoint start
        {
            get { return this._start; }
            set { this._start = value; }
        }

        public IPoint end
        {
            get { return this._end; }
            set { this._end = value; }
        }

        /// <summary>
        /// Despite the backing field's name, layout treats this point as the label's center on both
        /// axes.
        /// </summary>
        public IPoint labelCenter
        {
            get { return this._labelBottomCenter; }
            set { this._labelBottomCenter = value; }
        }

        public double value
        {
            get { return this.__value; }
            set { this.__value = value; }
        }

        public ISize size
        {
            get { return this._size; }
            set { this._size = value; }
        }

        public void _measure(IRender render)
        {
            // Must run before layout or before reading the side lengths, because those depend on
            // size.
            this.size = render.measureSingleLineString(this._colorText);
        }

        /// <summary>
        /// Extent of the label along the bar: height for a vertical legend, width for a horizontal
        /// one. The pair distance calculation sums these.
        /// </summary>
        public double _sumSide()
        {
            return ((!this._isHorizontal) ? this.size.height : this.size.width);
        }

        /// <summary>
        /// Extent across the bar, the opposite side from the one returned by the along-the-bar
        /// method.
        /// </summary>
        public double _maxSide()
        {
            return ((this._isHorizontal) ? this.size.height : this.size.width);
        }

        /// <summary>
        /// Requires start, end, labelCenter and size to be set. The text box is centered on
        /// labelCenter. For example, a center of (50, 20) and a size of 30 by 10 place the box at
        /// left 35 and top 15.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            this._tick = new _LineGraphicsShape(this.start.x, this.start.y, this.end.x, this.end.y, _defaultLineStyle(), null, null);
            this._text = new _TextGraphicsShape(this._colorText, this.labelCenter.x - this.size.width / 2.0,
                this.labelCenter.y - this.size.height / 2.0,
                this.size.width, this.size.height, _textStyle(), null, null);
        }

        /// <summary>
        /// Draws nothing until layout has created the shape.
        /// </summary>
        public void _renderTick(IRender render)
        {
            if (this._tick == null)
            {
                return;
            }
            this._tick._draw(render);
        }

        public void _renderLabel(IRender render)
        {
            if (this._text == null)
            {
                return;
            }
            this._text._draw(render);
        }

        private IStyle _defaultLineStyle()
        {
            return _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle());
        }

        /// <summary>
        /// Reads the plot area definition once, then applies the global, plot area and legend text
        /// options in order. The owning legend view's option is applied last.
        /// </summary>
        private IStyle _textStyle()
        {
            IStyle result = null;
            IPlotAreaDefinition plotAreaDefinition = null;
            GrapeCity.DataVisualization.Options.IGlobalLegendOption legendOption = null;

            double? fontSize = null;
            plotAreaDefinition = this._owner._getLegendView()._getPlotAreaView()._getDefinition();
            result = _StyleUtility._buildStyle(fontSize, null, fontSize, null, fontSize, null, null);
            result.fontSize = "";
            result.textFill = "";

            var plotAreaOption = plotAreaDefinition._getDvConfigOption();
            _OptionUtility._applyTextStyleOption(result, plotAreaOption.textStyle);

            legendOption = plotAreaDefinition._getDvConfigOption().legend;

            var plotAreaStyle = plotAreaDefinition._plotAreaOption.textStyle;
            _OptionUtility._applyTextStyleOption(result, plotAreaStyle);

            if (legendOption != null)
            {
                if (legendOption.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(result, legendOption.textStyle);
                }
            }

            var legend = plotAreaDefinition._plotAreaOption.legend;
            if (legend != null)
            {
                if (legend.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(result, legend.textStyle);
                }
            }

            _OptionUtility._applyTextStyleOption(result, this._owner._getLegendView()._option.textStyle);
            return result;
        }

        public string _getText()
        {
            return this._colorText;
        }
    }
}
