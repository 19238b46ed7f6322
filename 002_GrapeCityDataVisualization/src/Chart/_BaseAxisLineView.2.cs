/*
 * Serves as the base for views that draw the axis line of their owning axis view, which supplies
 * the axis option and the coordinate-system definition. It reports the axis line width and builds
 * the line style from layered options, and subclasses provide the layout.
 */
using static GrapeCity.DataVisualization.Chart._ViewUtility;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAxisLineView<TAxisView> : _BaseView<TAxisView>
        , IAxisLineView where TAxisView : IAxisView
    {
        public _BaseAxisLineView(TAxisView ownerView) : base(ownerView)
        {
        }
        
        protected IAxisView _getAxisView()
        {
            return (IAxisView)_owner;
        }

        /// <summary>
        /// The width is the line style's stroke width when the axis line option is on and a width
        /// is set; otherwise it is 0.
        /// </summary>
        public double _getAxisLineWidth()
        {
            var axisOption = _getAxisView()._getDefinition()._option;
            if (_Utility._toNonNullBoolean(axisOption.axisLine))
            {
                var lineWidth = axisOption.lineStyle?.strokeWidth;
                if (lineWidth != null)
                {
                    return (double)lineWidth;
                }
            }
            return 0;
        }

        protected IStyle _buildStyle()
        {
            var style = _StyleUtility._buildStyle();

            var axisOption = _getAxisView()._getDefinition()._option;
            var coordinateSystemDefinition = _getAxisView()._getCoordinateSystemView()._getDefinition();

            // Layers run from the default line style through the config, plot area and axis styles
            // to the axis line style, and the fill is set to none last so that no earlier layer's
            // fill remains.
            _StyleUtility._applyStyle(style, _defaultLineStyle());
            _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getDvConfigOption().style);
            _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getPlotAreaOption().style);
            _OptionUtility._applyStyleOption(style, axisOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(style, axisOption.lineStyle);
            _StyleUtility._applyFill(style, _CssColor._none());

            return style;
        }

        public abstract void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
