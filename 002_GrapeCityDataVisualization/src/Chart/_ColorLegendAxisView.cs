/*
 * Builds and draws the axis of a gradient color legend: a bar filled with a linear gradient, a
 * line along one edge of it, and a tick mark with a text label for each supplied tick value.
 * Measuring formats each value into a _GradientLegendTick, measures every label under the text
 * style, and hands the ticks to a _GradientTickLayouter whose size becomes this view's size.
 * Layout moves that layouter onto the given rectangle, positions the ticks and builds the bar and
 * line shapes. Drawing paints the bar, then the tick marks, then the labels. Layout uses the
 * layouter stored by measuring, so measuring must run first.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ColorLegendAxisView : _BaseLegendAxisView
    {
        /// <summary>
        /// The tick list starts empty, so _getTicks and _drawView have a list to walk before any
        /// measuring has run.
        /// </summary>
        public _ColorLegendAxisView(
            ILegendView ownerView,
            ILinearGradientColor linearColor,
            System.Collections.Generic.List<double> tickValues,
            string format
        )
            : base(ownerView)
        {
            _linearColor = linearColor;
            _tickValues = tickValues;
            _format = format;
            _ticks = new System.Collections.Generic.List<_GradientLegendTick>();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy; it is empty until _measureInnerContent has
        /// run and is replaced on each later measure.
        /// </summary>
        public System.Collections.Generic.List<_GradientLegendTick> _getTicks()
        {
            return _ticks;
        }

        #region privates

        /// <summary>
        /// Measuring an empty string gives the height of one line in the current font, whatever the
        /// tick texts are.
        /// </summary>
        private double _measureTextHeight(IRender render)
        {
            return render.measureSingleLineString("").height;
        }

        /// <summary>
        /// Sets the default line style and then the gradient fill directly on the render, not on a
        /// style object.
        /// </summary>
        private void _applyBarStyle(IRender render)
        {
            _StyleUtility._applyStyle(render, _ViewUtility._defaultLineStyle());
            render.fill = _linearColor;
        }

        private void _applyTextStyle(IRender render)
        {
            var inheritedStyle = _getTextStyle();
            if (inheritedStyle != null)
            {
                _StyleUtility._applyAllStyle(render, inheritedStyle);
            }
        }

        #endregion

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            var isHorizontal = _getLegendView()._orientation() == Orientation.Horizontal;
            // Each value is converted to a DataValueType and formatted; the label text is null
            // when no formatter or format is found.
            var ticks = _tickValues.map(tickValue => new _GradientLegendTick(this, tickValue, _formatValue(_DataValueTypeUtility._fromNumberOrNull(tickValue)), isHorizontal));
            _applyBarStyle(render);

            // Applying the text style and measuring the labels both happen before the matching
            // restoreTransform below.
            render.beginTransform();

            _applyTextStyle(render);

            foreach (var tick in ticks)
            {
                tick._measure(render);
            }

            // Taken after the text style is applied, so the height matches the label font.
            var textActualSize = _measureTextHeight(render);

            var layouter = new _GradientTickLayouter(ticks, textActualSize, isHorizontal);
            layouter._init(render);

            // Kept for _layoutInnerContent, which positions the ticks from it.
            _layouter = layouter;
            _ticks = ticks;

            render.restoreTransform();

            // The metrics get a clone of the layouter's size rather than the layouter's own
            // object.
            return new _RectangleViewMetricsResult(
                layouter.size.clone()
            );
        }

        #region data

        private readonly ILinearGradientColor _linearColor;
        private readonly System.Collections.Generic.List<double> _tickValues;
        private _GradientTickLayouter _layouter;
        private System.Collections.Generic.List<_GradientLegendTick> _ticks;
        private readonly string _format;

        #endregion


        /// <summary>
        /// The formatter comes from the plot area's plugin collection. An explicit _format wins
        /// over the formatter's default number format, and null is returned when there is no
        /// formatter or no format.
        /// </summary>
        private string _formatValue(DataValueType value)
        {
            var dv = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getLegendView()._getPlotAreaView()._getDefinition()._pluginCollection);

            if (dv != null)
            {
                var tempFormat = _format != null ? _format : dv.defaultFormat(DataType.Number, false);
                if (tempFormat != null)
                {
                    return dv.format(tempFormat, value, null);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a separate style object holding the same line style and gradient fill that
        /// _applyBarStyle puts on the render.
        /// </summary>
        private IStyle _buildBarStyle()
        {
            IStyle result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyStyle(result, _ViewUtility._defaultLineStyle());
            result.fill = _linearColor;
            return result;
        }

        #region request

        private IRectangleGraphicsShape _barShape;
        private ILineGraphicsShape _axisLineShape;

        #endregion

        /// <summary>
        /// Uses the _layouter stored by _measureInnerContent.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The layouter is moved to the rectangle's top-left corner before tick positions and
            // the bar rectangle are read from it.
            _layouter._translateTo(rectangle.left, rectangle.top);

            _layouter._layoutTicks(render, context);

            var barRect = _layouter._getBarRect();

            _barShape = new _RectangleGraphicsShape(barRect.left, barRect.top, barRect.width, barRect.height, _buildBarStyle(), null, null);

            // Horizontal legends get a line along the bar's top edge and vertical ones along its
            // right edge, each with its own clone of the default line style.
            _axisLineShape = _getLegendView()._orientation() == Orientation.Horizontal ?
                new _LineGraphicsShape(barRect.left, barRect.top, barRect.right, barRect.top, _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle()), null, null) :
                new _LineGraphicsShape(barRect.right, barRect.top, barRect.right, barRect.bottom, _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle()), null, null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            _drawBar(render, context);

            // Every tick mark is drawn before any label, so labels are painted over the marks.
            foreach (var tick in _ticks)
            {
                tick._renderTick(render);
            }

            foreach (var tick in _ticks)
            {
                tick._renderLabel(render);
            }
        }

        private void _drawBar(IRender render, IRenderContext context)
        {
            // Both shapes stay null until layout has run, and drawing the bar is skipped until
            // then.
            if (_barShape == null)
            {
                return;
            }

            if (_axisLineShape == null)
            {
                return;
            }

            _barShape._draw(render);
            _axisLineShape._draw(render);
        }
    }
}
