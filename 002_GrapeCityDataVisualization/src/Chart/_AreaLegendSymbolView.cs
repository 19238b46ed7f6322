
/*
 * Draws a legend symbol either through the base symbol view or as a filled square of its own,
 * chosen by the flag fixed at construction. When the flag is off, _layoutInnerContent builds the
 * square and _render restyles and draws it. When the flag is on, layout leaves the shape null and
 * _render hands the whole job to the base class. Layout has to run before render for the square to
 * appear.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaLegendSymbolView : _LegendSymbolView {
        /// <summary>
        /// Set only in the constructor, so one instance keeps the same drawing mode for its whole
        /// life.
        /// </summary>
        private readonly bool _showSymbol_;
        private IRectangleGraphicsShape? _symbolShape;

        public _AreaLegendSymbolView(
            ILegendItemView legendItemView,
            bool showSymbol = false,
            ILegendSymbolColorBuilder? colorBuilder = null,
            ILegendSymbolStyleBuilder? styleBuilder= null
            ) : base(legendItemView, colorBuilder, styleBuilder) {
            this._showSymbol_ = showSymbol;
        }
        public override bool _showSymbol() {
            return _showSymbol_;
        }
        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context) {
            // The square's side is the shorter edge of the inner rectangle; e.g. width 30 and
            // height 20 give a side of 20.
            double length = innerRectangle.width < innerRectangle.height ? innerRectangle.width : innerRectangle.height;
            if (!_showSymbol()) {
                // Centred horizontally and aligned to the top; e.g. left 0, right 30 and side 20
                // put the square's left edge at 15 - 10 = 5.
                _symbolShape = new _RectangleGraphicsShape(
                (innerRectangle.left + innerRectangle.right) / 2 - length / 2,
                innerRectangle.top,
                length,
                length,
                _buildStyle(context));
            }
        }

        public override void _render(IRender render, IRenderContext context) {
            if (_showSymbol()) {
                base._render(render, context);
                return;
            }
            if (_symbolShape != null) {
                // The style is rebuilt on every draw, so changes the style builder makes for this
                // context show up without a new layout.
                this._UpdateStyle(_symbolShape._getStyle(), context);
                _symbolShape._draw(render);
            }
        }

        protected IStyle _buildStyle(IRenderContext context)
        {
            // Starts from a stroke style of width 1.0, which the builder's legend symbol style can
            // then override.
            IStyle symbolStyle = _StyleUtility._buildStrokeStyle(null, null, 1.0);
            _StyleUtility._applyStyle(symbolStyle, _styleBuilder._buildLegendSymbolStyle(this, context, true));
            return symbolStyle;
        }

        private void _UpdateStyle(IStyle style, IRenderContext context) {
            // Clearing first keeps earlier style values from surviving when the new style leaves
            // them unset.
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, _buildStyle(context));
        }
    }
}
