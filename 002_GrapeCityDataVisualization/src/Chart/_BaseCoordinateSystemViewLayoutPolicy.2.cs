/*
 * Lays out a coordinate system for a chart view, and can clip a plot area to a margin rectangle.
 * _layoutCoordinateSystem first asks the subclass to convert the general view into its own view
 * type. It then hands the converted view to the subclass layout. When the conversion gives null,
 * no layout runs and null is returned. _applyPlotsMarginRectangle is a helper that subclasses can
 * call or override while they lay out.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /**
    * @hidden
    * @private
    */
    public abstract class _BaseCoordinateSystemViewLayoutPolicy<TCoordinateSystemView> : ICoordinateSystemViewLayoutPolicy where TCoordinateSystemView : ICoordinateSystemView
    {
        /// <summary>
        /// Subclasses return null here when the view is not the kind they handle, which makes
        /// _layoutCoordinateSystem skip layout.
        /// </summary>
        protected abstract TCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view);

        protected abstract ICoordinateSystemLayoutResult _layoutCoordinateSystemView(TCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle);

        public ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView view)
        {
            TCoordinateSystemView innerView = _convertCoordinateSystemView(view);
            // A null result from conversion means this policy does not apply to the view, so the
            // caller gets null rather than a layout result.
            if (innerView != null)
            {
                return _layoutCoordinateSystemView(innerView, render, context, rectangle);
            }
            return null;
        }

        /// <summary>
        /// Shrinks innerPlotAreaRectangle in place so it stays inside plotsMarginRectangle. Width
        /// and height are clamped at 0, so they never go negative.
        /// </summary>
        protected virtual void _applyPlotsMarginRectangle(IRectangle innerPlotAreaRectangle, IRectangle plotsMarginRectangle)
        {
            double offsetWidth = 0;
            // Example: inner left 0 with width 100 and margin left 10 gives offset 10, so width
            // becomes 90 and left moves to 10.
            if (innerPlotAreaRectangle.left < plotsMarginRectangle.left)
            {
                offsetWidth = plotsMarginRectangle.left - innerPlotAreaRectangle.left;
                innerPlotAreaRectangle.width = Math.max(0, innerPlotAreaRectangle.width - offsetWidth);
                innerPlotAreaRectangle.left = plotsMarginRectangle.left;
            }
            // On the right edge only the width shrinks; left stays where it is.
            if (innerPlotAreaRectangle.right > plotsMarginRectangle.right)
            {
                var offset = innerPlotAreaRectangle.right - plotsMarginRectangle.right;
                innerPlotAreaRectangle.width = Math.max(0, innerPlotAreaRectangle.width - offset);
            }

            // The same rule as the left edge, applied vertically: height shrinks by the overflow
            // and top moves down to the margin.
            if (innerPlotAreaRectangle.top < plotsMarginRectangle.top)
            {
                var offset = plotsMarginRectangle.top - innerPlotAreaRectangle.top;
                innerPlotAreaRectangle.height = Math.max(0, innerPlotAreaRectangle.height - offset);
                innerPlotAreaRectangle.top = plotsMarginRectangle.top;
            }
            // On the bottom edge only the height shrinks; top stays where it is.
            if (innerPlotAreaRectangle.bottom > plotsMarginRectangle.bottom)
            {
                var offset = innerPlotAreaRectangle.bottom - plotsMarginRectangle.bottom;
                innerPlotAreaRectangle.height = Math.max(0, innerPlotAreaRectangle.height - offset);
            }
        }
    }
}
