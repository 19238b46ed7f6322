/*
 * Computes the color and full style of one plotted data point, for its normal, selected,
 * unselected and hover states and their combinations. Each public build method casts the view,
 * starts from a fresh default style and sets fill and stroke from the point color. It then applies
 * option sources in a fixed order, from the global configuration through the plot configuration to
 * the point itself, so each later call writes on top of the earlier ones. The point color comes
 * from the palette default, replaced by a legend color when one exists, then adjusted by legend
 * lightness. Subclasses change behavior by overriding the cast, the color chain, the default style
 * and the apply steps.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointStyleBuilder<TPointView> : IPointStyleBuilder
      where TPointView : class, IPointView
    {
        /// <summary>
        /// Returns just the color, resolved by the same chain the style builders use for fill and
        /// stroke.
        /// </summary>
        public IColor _buildColor(IPointView pointView)
        {
            var view = _toPointView(pointView);
            return _buildPointColor(view);
        }

        /// <summary>
        /// Changes only CSS colors, and only when the view has a legend lightness; any other color
        /// is returned unchanged. The CSS text is parsed, converted to HSLA and rebuilt with the
        /// legend lightness in place of its own. Hue, saturation and alpha are kept, and the result
        /// is turned back into RGBA CSS.
        /// </summary>
        protected IColor _applyLegendLightness(IColor color, TPointView pointView)
        {
            if (color is ICssColor)
            {
                if (pointView._getLegendLightness() != null)
                {
                    var cssColor = (ICssColor)color;
                    // The cast runs only after the null check above has passed.
                    var lightness = (double)pointView._getLegendLightness();
                    var hsl= _NativeColorUtility._toHsla(_NativeColorFactory._buildNativeColorFromCss(cssColor.color));                                       
                    color = new _CssColor(_NativeColorUtility._toRgbaFromHsla(new _HslaNativeColor(hsl._hue, hsl._saturation, lightness, hsl._alpha))._toCss());
                }
            }
            return color;
        }

        /// <summary>
        /// A legend color replaces the incoming color entirely instead of blending with it.
        /// </summary>
        protected IColor _applyLegendColor(IColor color, TPointView pointView)
        {
            var legendColor = pointView._getLegendColor();
            if (legendColor == null)
                return color;

            return legendColor;
        }

        /// <summary>
        /// Lightness is applied last, so it adjusts the legend color when there is one and the
        /// palette default otherwise.
        /// </summary>
        protected virtual IColor _buildPointColor(TPointView pointView)
        {
            var color = _getDefaultColor(pointView);
            color = _applyLegendColor(color, pointView);
            return _applyLegendLightness(color, pointView);
        }

        protected virtual IColor _getDefaultColor(TPointView pointView)
        {          
            return pointView._getPlotDefinition()._getPaletteColorProvider()._defaultColor();                                                            
        }

        /// <summary>
        /// This is the base state; every other build method repeats these first steps before adding
        /// its own layers.
        /// </summary>
        public virtual IStyle _buildPointStyle(IPointView pointView)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            return style;
        }

        /// <summary>
        /// The selected layers come after the normal data-point layers, and within them
        /// `apiSelectedStyle` is applied last.
        /// </summary>
        public virtual IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            _applyDataPointSelectedStyle(style, view, apiSelectedStyle);
            return style;
        }

        public virtual IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            _applyDataPointUnselectedStyle(style, view);
            return style;
        }

        public virtual IStyle _buildHoverPointStyle(IPointView pointView)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            _applyDataPointHoverStyle(style, view);
            return style;
        }

        /// <summary>
        /// Selected layers are applied first and hover layers last, so hover values sit on top.
        /// </summary>
        public virtual IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            _applyDataPointSelectedStyle(style, view, apiSelectedStyle);
            _applyDataPointHoverStyle(style, view);
            return style;
        }

        /// <summary>
        /// Same as the selected hover path, but with the unselected layers in place of the selected
        /// ones.
        /// </summary>
        public virtual IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            var view = _toPointView(pointView);
            var style = _buildDefaultStyle();
            _applyColor(style, _buildPointColor(view), view);
            _applyDataPointStyle(style, view);
            _applyDataPointUnselectedStyle(style, view);
            _applyDataPointHoverStyle(style, view);
            return style;
        }

        /// <summary>
        /// A plain cast: a view that is not a `TPointView` throws `InvalidCastException`.
        /// Subclasses add interface checks first.
        /// </summary>
        protected virtual TPointView _toPointView(IPointView pointView)
        {
            return (TPointView)pointView;
        }

        /// <summary>
        /// Starts with fill opacity 1 and stroke width 1; `_applyColor` then sets fill and stroke.
        /// </summary>
        protected virtual IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(fillOpacity: 1, strokeWidth: 1);
        }

        /// <summary>
        /// A null color leaves fill and stroke as the default style set them.
        /// </summary>
        protected virtual void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
        }

        protected virtual void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // The global configuration style goes through the general style routine, while the
            // plot and point layers use the data-point routine. The point's own internal style
            // comes last.
            _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
        }

        protected virtual void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            // Global, plot and point-level selected styles are applied in that order, followed by
            // the caller's selection style.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().selectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.selectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalSelectedStyle());
            _OptionUtility._applyDataPointStyleOption(style, apiSelectedStyle);
        }

        protected virtual void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().unselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.unselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalUnselectedStyle());
        }

        protected virtual void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            // Hover reads only the plot configuration's hover style; no global or point-level
            // hover layer is applied here.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.hoverStyle);                                    
        }
    }
}
