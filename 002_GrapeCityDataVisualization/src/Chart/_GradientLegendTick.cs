/*
 * A single tick on a gradient legend axis: a short line and a text label for one value. The start,
 * end and labelCenter points are assigned from outside, and then _layout turns them into a line
 * shape and a text shape centered on labelCenter. Rendering quietly skips any shape that has not
 * been built yet. _sumSide gives the label's extent along the axis and _maxSide its extent across
 * it; tick spacing and the axis thickness are worked out from these.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GradientLegendTick : _BaseView<_ColorLegendAxisView>, ILabelView, IView, IQueryInterface
    {
        public _GradientLegendTick(_ColorLegendAxisView ownerView, double tick, string text, bool isHorizontal) : base(ownerView)
        {
            // Distance starts at zero.
            this.actualDistance = 0;
            this.value = tick;
            this._text = text;
            this._isHorizontal = isHorizontal;
        }

        #region data

        readonly string _text;
        readonly bool _isHorizontal;

        #endregion


        #region request

        private ILineGraphicsShape _tickShape;

        private ITextGraphicsShape _labelShape;

        private double _actualDistance;

        private IPoint _start;

        private IPoint _end;

        private IPoint _labelCenter;

        private double _value;

        private ISize _size;

        public double actualDistance { get => _actualDistance; set => _actualDistance = value; }

        public IPoint start { get => _start; set => _start = value; }

        public IPoint end { get => _end; set => _end = value; }

        public IPoint labelCenter { get => _labelCenter; set => _labelCenter = value; }

        public double value { get => _value; set => _value = value; }

        public ISize size { get => _size; set => _size = value; }

        #endregion
        /// <summary>
        /// Measures under whatever style is currently on the render; the owning axis applies the
        /// legend text style before calling this.
        /// </summary>
        public void _measure(IRender render)
        {
            size = render.measureSingleLineString(_text);
        }

        /// <summary>
        /// Extent along the axis: width when horizontal, height when vertical. For a 40×12 label on
        /// a horizontal axis, _sumSide is 40 and _maxSide is 12.
        /// </summary>
        public double _sumSide()
        {
            if (!_isHorizontal)
            {
                return this.size.height;
            }

            return this.size.width;
        }

        public double _maxSide()
        {
            if (this._isHorizontal)
            {
                return this.size.height;
            }

            return this.size.width;
        }

        /// <summary>
        /// Needs size from _measure and all three points set first. The label box is centered on
        /// labelCenter: center (100, 50) with a 40×12 size gives left 80 and top 44.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            this._tickShape = new _LineGraphicsShape(this.start.x, this.start.y, this.end.x, this.end.y, this._buildTickStyle(), null, null);
            this._labelShape = new _TextGraphicsShape(_text,
                this.labelCenter.x - this.size.width / 2,
                this.labelCenter.y - this.size.height / 2,
                this.size.width,
                this.size.height,
                this._buildLabelStyle(),
                null,
                null
                );
        }

        public void _renderTick(IRender render)
        {
            if (this._tickShape == null)
            {
                return;
            }

            this._tickShape._draw(render);
        }

        public void _renderLabel(IRender render)
        {
            if (this._labelShape == null)
            {
                return;
            }

            this._labelShape._draw(render);
        }

        private IStyle _buildTickStyle()
        {
            return _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle());
        }

        /// <summary>
        /// Text options are applied in layers, each over the ones before: the global text style,
        /// the plot area text style, the global legend text style, the plot area legend text style,
        /// and finally the legend view's own text style.
        /// </summary>
        private IStyle _buildLabelStyle()
        {
            IStyle result = _StyleUtility._buildTextStyle(null, null, "", "");

            IPlotAreaDefinition definition = this._owner._getLegendView()._getPlotAreaView()._getDefinition();
            var globalLegendOption = definition._getDvConfigOption().legend;

            {
                _OptionUtility._applyTextStyleOption(result, definition._getDvConfigOption().textStyle);
            }

            {
                _OptionUtility._applyTextStyleOption(result, definition._plotAreaOption.textStyle);
            }

            {
                if (globalLegendOption != null)
                {
                    if (globalLegendOption.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(result, globalLegendOption.textStyle);
                    }
                }
            }

            {
                var legendOption = definition._plotAreaOption.legend;
                if (legendOption != null)
                {
                    if (legendOption.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(result, legendOption.textStyle);
                    }
                }
            }

            {
                _OptionUtility._applyTextStyleOption(result, this._owner._getLegendView()._option.textStyle);
            }

            return result;
        }

        public string _getText()
        {
            return _text;
        }

        /// <summary>
        /// Ticks never report a hit.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
