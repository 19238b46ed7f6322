// Copies kept out of the build, moved unchanged from _LegendSymbolCreators.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart.Legends;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend symbol drawn as a horizontal line through the middle of its rectangle, optionally
    /// with the base symbol drawn on top.
    /// </summary>
    public class _LineLegendSymbolView : _LegendSymbolView
    {
        /// <summary>
        /// Whether the base symbol is drawn over the line; it defaults to false.
        /// </summary>
        private readonly bool _bShowSymbol;

        public _LineLegendSymbolView(
            ILegendItemView legendItemView,
            bool showSymbol = false,
            ILegendSymbolColorBuilder? colorBuilder = null,
            ILegendSymbolStyleBuilder? styleBuilder = null)
            : base(legendItemView, colorBuilder, styleBuilder)
        {
            _bShowSymbol = showSymbol;
        }

        public override bool _showSymbol()
        {
            return _bShowSymbol;
        }

        /// <summary>
        /// Legends that are not of Line type merge the related series view style, when there is
        /// one, into this symbol's data point style option. Line-type legends skip the merge.
        /// </summary>
        protected override void _applyOther()
        {
            if (!_LegendUtility._isType(_legendItemView()._data._getIItemizedLegendDataModel(), LegendType.Line))
            {//Colors
                if (_LegendUtility._getRelativedSeriesViewStyle(this) is { } seriesStyleOption)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), seriesStyleOption);
                }
            }
        }

        public override void _render(IRender render, IRenderContext context)
        {
            IRectangle rectangle = _getRectangle();

            //Line
            var style = _buildLineStyle(context);

            var center = rectangle.center;
            // A gradient stroke is drawn as a filled rectangle as thick as the stroke width and
            // centered on center.y. The stroke becomes the fill and the stroke width is set to 0.
            // For example, width 3 at center.y 10 fills from y 8.5 with height 3; a null or
            // non-positive width draws nothing.
            if (style.stroke is _LinearGradientColor || style.stroke is _RadialGradientColor)
            {
                if (style.strokeWidth is { } width && width > 0)
                {
                    var lineWidth = (double)width;
                    style.fill = style.stroke;
                    style.strokeWidth = 0;
                    new _RectangleGraphicsShape(
                        rectangle.left,
                        center.y - lineWidth / 2d,
                        rectangle.width,
                        lineWidth,
                        style,
                        null,
                        null)._draw(render);
                }
            }
            else
            {
                // A non-gradient stroke draws a single line across the full rectangle width at
                // center.y.
                new _LineGraphicsShape(
                    rectangle.left,
                    center.y,
                    rectangle.right,
                    center.y,
                    style,
                    null,
                    null)._draw(render);
            }

            //Symbol
            if (_showSymbol())
            {
                // The symbol is drawn after the line, so it appears on top of it.
                base._render(render, context);
            }
        }

        private IStyle _buildLineStyle(IRenderContext context)
        {
            // Starts from a stroke style built with 1d as its third argument, then applies the
            // style builder's legend symbol style (with false) to it through _applyStyle.
            var style = _StyleUtility._buildStrokeStyle(null, null, 1d, null, null);
            style._applyStyle(_styleBuilder._buildLegendSymbolStyle(this, context, false));
            return style;
        }
    }
}
