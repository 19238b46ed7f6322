/*
 * Draws a color legend as a gradient-filled bar with an axis line and labeled ticks. Measuring
 * comes first: each tick value becomes a tick view with formatted text, every label is measured,
 * and a tick layouter computes the size. Layout then moves that layouter to the assigned rectangle
 * and builds the bar, axis and tick shapes. Drawing paints the bar border, then all tick lines,
 * then all labels. Layout depends on the layouter stored during measuring, so it must run after
 * measuring.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorLegendAxisView : _BaseLegendAxisView
    {
        private readonly ILinearGradientColor _linearColor;

        private readonly List<double> _tickValues;
        private _GradientTickLayouter _tickLayouter;

        /// <summary>
        /// Starts as an empty list, so drawing before measuring iterates nothing.
        /// </summary>
        private List<_GradientLegendTick> _ticks;

        private readonly string _labelFormat;

        private IRectangleGraphicsShape _barRect;
        private ILineGraphicsShape _axis;

        public _ColorLegendAxisView(ILegendView ownerView, ILinearGradientColor linearColor,
            List<double> tickValues, string format)
            : base(ownerView)
        {
            this._linearColor = linearColor;

            this._tickValues = tickValues;

            this._ticks = new List<_GradientLegendTick>();

            this._labelFormat = format;
        }

        public List<_GradientLegendTick> _getTicks()
        {
            return this._ticks;
        }

        private double _measureLabelHeight(IRender render)
        {
            return render.measureSingleLineString("").height;
        }

        private void _applyBarStyle(IRender render)
        {
            _StyleUtility._applyStyle(render, _ViewUtility._defaultLineStyle());
            render.fill = this._linearColor;
        }

        private void _applyLabelStyle(IRender render)
        {
            var textStyle = this._getTextStyle();
            if (textStyle != null)
            {
                _StyleUtility._applyAllStyle(render, textStyle);
            }
        }

        /// <summary>
        /// The label style is applied before the ticks are measured so that label sizes reflect the
        /// legend text style. Measuring and layouter initialization are bracketed by beginTransform
        /// and restoreTransform. The returned size is a clone of the layouter's size.
        /// </summary>
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            this._applyLabelStyle(render);
            var isHorizontal = this._getLegendView()._orientation() == GrapeCity.DataVisualization.Options.Orientation.Horizontal;
            // Each tick view gets its value, its formatted text and the orientation, which later
            // decides which label side runs along the bar.
            var ticks = GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<_GradientLegendTick, double>(
                                                                          this._tickValues, tick => new _GradientLegendTick(this, tick,
                                                                            this._format(tick), isHorizontal));
            this._applyBarStyle(render);
            render.beginTransform();
            foreach (var label in ticks)
            {
                label._measure(render);
            }
            var labelHeight = this._measureLabelHeight(render);
            _GradientTickLayouter tickLayouter;
            tickLayouter = new _GradientTickLayouter(ticks, labelHeight, isHorizontal);

            tickLayouter._init(render);
            render.restoreTransform();

            // Kept for the layout step, which reuses this measured layouter instead of measuring
            // again.
            this._tickLayouter = tickLayouter;
            this._ticks = ticks;
            return new _RectangleViewMetricsResult(tickLayouter.size.clone());
        }

        /// <summary>
        /// Uses the explicit label format when one was given, otherwise the default number format
        /// from the plot's plugin collection. Returns null when no formatter or format is found,
        /// and the tick is then built with null text.
        /// </summary>
        private string _format(GrapeCity.DataVisualization.Options.DataValueType value)
        {
            var myStringFormatBuilder = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders();
            var myStringFormatting = myStringFormatBuilder._stringFormating(null,
                this._getLegendView()._getPlotAreaView()._getDefinition()._pluginCollection);
            if (myStringFormatting != null)
            {
                var format = this._labelFormat ?? myStringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.Number, false);
                if (format != null)
                {
                    return myStringFormatting.format(format, value, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Default line style with the gradient as fill, used for the bar rectangle.
        /// </summary>
        private IStyle _defaultLineStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyStyle(style, _ViewUtility._defaultLineStyle());
            style.fill = this._linearColor;
            return style;
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle,
            IRenderContext context)
        {
            // The layouter measured at the origin, so it is shifted to the rectangle's top-left
            // before bar and tick positions are read.
            this._tickLayouter._translateTo(rectangle.left, rectangle.top);
            var barRect = this._tickLayouter._getBarRect();

            this._tickLayouter._layoutTicks(render, context);

            this._barRect = new _RectangleGraphicsShape(barRect.left, barRect.top,
                barRect.width, barRect.height, this._defaultLineStyle(), null, null);

            // A horizontal legend puts the axis along the bar's top edge, from left to right. A
            // vertical legend puts it along the right edge, from top to bottom. Each line gets its
            // own clone of the default line style.
            this._axis = this._getLegendView()._orientation() == GrapeCity.DataVisualization.Options.Orientation.Horizontal
                ? new _LineGraphicsShape(barRect.left, barRect.top, barRect.right, barRect.top, _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle()), null, null)
                : new _LineGraphicsShape(barRect.right, barRect.top, barRect.right, barRect.bottom, _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLineStyle()), null, null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._drawBarBorder(render, context);
            // All tick lines are drawn before any label, so labels sit above the lines.
            foreach (var tick in this._ticks)
            {
                tick._renderTick(render);
            }
            foreach (var tick in this._ticks)
            {
                tick._renderLabel(render);
            }
        }

        private void _drawBarBorder(IRender render, IRenderContext context)
        {
            // The shapes exist only after layout, so drawing before layout draws no border.
            if (this._barRect == null || this._axis == null)
            {
                return;
            }
            this._barRect._draw(render);
            this._axis._draw(render);
        }
    }
}
