
/*
 * Draws a legend symbol as a square outlined with a one-unit stroke that the style builder can
 * restyle. Layout builds and stores the square, and render refreshes its style and draws it.
 * Render draws nothing if layout has not run.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _BoxLegendSymbolView : _LegendSymbolView {
        private IRectangleGraphicsShape? _symbolShape;

        public _BoxLegendSymbolView(
            ILegendItemView owner,
            ILegendSymbolColorBuilder? colorBuilder = null,
            ILegendSymbolStyleBuilder? styleBuilder = null)
            : base(owner, colorBuilder, styleBuilder) {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context) {
            // Uses the shorter edge as the side; e.g. width 12 and height 18 give a 12-unit square
            // at the top, centred across the width.
            double length = innerRectangle.width < innerRectangle.height ? innerRectangle.width : innerRectangle.height;
            _symbolShape = new _RectangleGraphicsShape(
                (innerRectangle.left + innerRectangle.right) / 2 - length / 2,
                innerRectangle.top,
                length,
                length,
                _buildStyle(context));
        }

        public override void _render(IRender render, IRenderContext context) {
            if (_symbolShape != null) {
                // The style is refreshed on each render, so style builder results that depend on
                // the render context take effect without relayout.
                this._UpdateStyle(_symbolShape._getStyle(), context);
                _symbolShape._draw(render);
            }
        }

        protected IStyle _buildStyle(IRenderContext context) {
            // A 1.0-width stroke is the base, and the builder's legend symbol style is applied
            // over it.
            IStyle symbolStyle = _StyleUtility._buildStrokeStyle(null, null, 1.0);
            _StyleUtility._applyStyle(symbolStyle, _styleBuilder._buildLegendSymbolStyle(this, context, true));
            return symbolStyle;
        }

        private void _UpdateStyle(IStyle style, IRenderContext context) {
            // Clearing and then reapplying keeps the shape's existing style object while dropping
            // stale values.
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, _buildStyle(context));
        }
    }
}
