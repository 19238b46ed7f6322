/*
 * Draws the lightness legend's color bar as one rectangle filled with a gradient. Measuring sizes
 * the bar from the height of the text style. Layout turns that size into a rectangle shape placed
 * at the given rectangle's top-left corner, and drawing paints that shape, so layout has to run
 * before anything is drawn. The gradient spans the minimum and maximum lightness passed in by the
 * owning legend view.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the _LightnessLegendAxisView Class
    /// </summary>
    public class _LightnessLegendAxisView : _BaseLegendAxisView
    {
        private readonly double minLightness;

        private readonly double maxLightness;
        
        private IRectangleGraphicsShape rectangleShape;

        /// <summary>
        /// Initializes a new instance of the _LightnessLegendAxisView class
        /// </summary>
        /// <param name="ownerView">Specifies the owner view</param>
        /// <param name="minLightness">Specifies the min lightness</param>
        /// <param name="maxLightness">Specifies the max lightness</param>
        public _LightnessLegendAxisView(ILegendView ownerView, double minLightness, double maxLightness)
            : base(ownerView)
        {
            this.minLightness = minLightness;
            this.maxLightness = maxLightness;
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, this._getTextStyle());
            // Measures one line of text in the legend's text style inside a transform that is
            // restored afterwards; its height scales the bar, so a height of 10 gives 15 wide by
            // 12 high when horizontal and 12 by 15 when vertical.
            var textHeight = render.measureSingleLineString("T").height;
            render.restoreTransform();

            var orientation = this._getLegendView()._orientation();
            var width = textHeight * 1.5;
            var height = textHeight * 1.2;

            Orientation o= orientation;
            if (o == Orientation.Horizontal)
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(width, height));
            }
            else
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(height, width));
            }
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The shape takes the measured size, not the full size of the given rectangle, and
            // only the rectangle's left and top.
            ISize innerContentMeasureSize = this._measure(render, rectangle.size)._size;
            this.rectangleShape = new _RectangleGraphicsShape(rectangle.left, rectangle.top, innerContentMeasureSize.width, innerContentMeasureSize.height, this.buildRectangleStyle(), null, null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn until layout has created the shape.
            if ((this.rectangleShape == null ? 0 : 1) == 0)
                return;
            this.rectangleShape._draw(render);
        }

        private IStyle buildRectangleStyle()
        {
            var lineStyle = _StyleUtility._buildStyle();
            var c = this._getColor();
            lineStyle.strokeWidth = 0;
            lineStyle.stroke = c;
            lineStyle.fill = this.buildFillColor(c);
            return lineStyle;
        }

        private IColor buildFillColor(IColor a)
        {
            if (a is ICssColor)
            {
                // Only CSS colors become a lightness gradient along the legend's orientation; any
                // other color is used as a plain fill, with the same color as the zero-width
                // stroke.
                return _ColorUtility._buildLinearGradientColorByLightnessRange(a as ICssColor, this.minLightness, this.maxLightness, this._getLegendView()._orientation());
            }
            return a;
        }
    }
}
