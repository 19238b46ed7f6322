/*
 * Draws the legend symbol for line-type series as a horizontal line across the middle of the
 * symbol rectangle, then optionally the base symbol. Its style comes from the configured style
 * builder, applied over a base stroke style. For legends other than Color legends, _applyOther
 * first merges the related series' style into this symbol's data point style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Line 包括 Line、Spline、StepLine、SplineArea、StepArea 类型。
    /// </summary>
    public class _LineLegendSymbolView : _LegendSymbolView
    {
        readonly bool _isSymbolShown;
        public _LineLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null)
            : base(legendItemView, colorBuilder, styleBuilder)
        {
            _isSymbolShown = showSymbol;
        }
        public override bool _showSymbol() => _isSymbolShown;

        protected override void _applyOther()
        {
            // Color legend items take no series style. For other legend types, the related
            // series style is merged into this symbol's data point style.
            if (!_LegendUtility._isType(_legendItemView()._data._getIItemizedLegendDataModel(), Options.LegendType.Color))
            {
                // A null result means no series style is merged.
                var currentSeriesView = _LegendUtility._getRelativedSeriesViewStyle(this);

                if(currentSeriesView != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), currentSeriesView);
                }
            }
        }

        public override void _render(IRender render, IRenderContext context)
        {
            var rectangle = _getRectangle();
            var style = _buildStyle(context);
            // Gradient strokes are drawn as a filled rectangle as thick as the line; when the
            // width is null or zero, no line is drawn. Example: strokeWidth 4 on a rectangle
            // centered at y=20 gives a rectangle starting at y=18 with height 4.
            if(style.stroke is _LinearGradientColor || style.stroke is _RadialGradientColor)
            {
                if (style.strokeWidth != null && style.strokeWidth > 0)
                {
                    style.fill = style.stroke;
                    double lineWidth = style.strokeWidth.Value;
                    // With the width moved into the rectangle's height, the rectangle is painted
                    // by its fill alone.
                    style.strokeWidth = 0;

                    new _RectangleGraphicsShape(rectangle.left, rectangle.center.y - 1.0 * lineWidth / 2, rectangle.width, lineWidth, style)._draw(render);
                }
            }
            else
            {
                new _LineGraphicsShape(rectangle.left, rectangle.center.y, rectangle.right, rectangle.center.y, style)._draw(render);
            }

            // The symbol is drawn after the line.
            if (_showSymbol())
            {
                //绘制Symbol
                base._render(render, context);
            }
        }

        private IStyle _buildStyle(IRenderContext context)
        {
            var style = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);
            // The builder is called with isSymbol false, and its result is applied over the base
            // stroke style.
            _StyleUtility._applyStyle(style, _styleBuilder._buildLegendSymbolStyle(this, context, false));

            return style;
        }
    }
}
