/*
 * Works out the fill colour for one chart point. `_buildColor` casts the view to the builder's
 * point type and takes the point's legend colour, falling back to the plot palette's default
 * colour. If the result is a CSS colour and the point has a legend lightness, only the HSLA
 * lightness is replaced. `_toPointView` and `_calculateColor` are virtual, so subclasses can
 * change the cast or the base colour.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PointColorBuilder<TPointView> : IPointColorBuilder where TPointView : IPointView
    {
        public IColor _buildColor(IPointView pointView)
        {
            var typedPointView = _toPointView(pointView);

            // The base colour is chosen before lightness is applied, so a palette fallback colour
            // can also be lightened.
            var color = _calculateColor(typedPointView);
            var lightnessColor = _calculateLightness(typedPointView, color);
            return lightnessColor;
        }

        protected virtual TPointView _toPointView(IPointView pointView)
        {
            return (TPointView)pointView;
        }

        /// <summary>
        /// Only ICssColor values are changed; any other IColor, or a point without legend
        /// lightness, is returned unchanged.
        /// </summary>
        protected IColor _calculateLightness(TPointView pointView, IColor color)
        {
            if (color is ICssColor)
            {
                if (pointView._getLegendLightness().HasValue)
                {
                    var cssColor = color as ICssColor;
                    var lightness = (double)pointView._getLegendLightness();
                    // The colour is parsed from CSS and converted to HSLA. Hue, saturation and
                    // alpha are kept and only lightness is swapped. For example, hue 200 and alpha
                    // 1 stay 200 and 1.
                    var hslColor = _NativeColorUtility._toHsla(_NativeColorFactory._buildNativeColorFromCss(cssColor.color));
                    color = new _CssColor(_NativeColorUtility._toRgbaFromHsla(new _HslaNativeColor(hslColor._hue, hslColor._saturation, lightness, hslColor._alpha))._toCss());
                }
            }
            return color;
        }


        protected virtual IColor _calculateColor(TPointView pointView)
        {
            var color = pointView._getLegendColor();

            // A null legend colour means the point has none of its own, so the palette's default
            // colour is used instead.
            if (color == null)
            {
                color = pointView._getPlotView()._getDefinition()._getPaletteColorProvider()._defaultColor();
            }

            return color;
        }

    }
}
