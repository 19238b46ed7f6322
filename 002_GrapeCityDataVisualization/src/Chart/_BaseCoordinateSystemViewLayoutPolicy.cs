/*
 * Provides the shared layout entry for coordinate-system views and a helper that clips a plot-area
 * rectangle to a margin rectangle. _layoutCoordinateSystem asks the subclass to convert the
 * generic view into its own view type. Only when that conversion gives a non-null view does it
 * hand the view to the subclass's _layoutCoordinateSystemView, with the arguments reordered to
 * view, render, context, rectangle. Otherwise it returns null. _applyPlotsMarginRectangle edits
 * the inner rectangle in place.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _BaseCoordinateSystemViewLayoutPolicy
    /// </summary>
    public abstract class _BaseCoordinateSystemViewLayoutPolicy<TCoordinateSystemView> : ICoordinateSystemViewLayoutPolicy where TCoordinateSystemView : class, ICoordinateSystemView
    {
        /// <summary>
        /// _convertCoordinateSystemView
        /// </summary>
        protected abstract TCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view);

        /// <summary>
        /// _layoutCoordinateSystemView
        /// </summary>
        protected abstract ICoordinateSystemLayoutResult _layoutCoordinateSystemView(TCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle);

        /// <summary>
        /// _layoutCoordinateSystem
        /// </summary>
        public ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView view)
        {
            // The subclass decides whether it handles this view, and a null result means this
            // policy cannot lay it out.
            var coordinateSystemView = _convertCoordinateSystemView(view);
            if (coordinateSystemView != null)
            {
                return _layoutCoordinateSystemView(coordinateSystemView, render, context, rectangle);
            }

            // Null signals that this policy produced no layout for the given view.
            return null;
        }

        /// <summary>
        /// _applyPlotsMarginRectangle
        /// </summary>
        protected virtual void _applyPlotsMarginRectangle(IRectangle innerPlotAreaRectangle, IRectangle plotsMarginRectangle)
        {
            // Each side is checked on its own and width and height are floored at 0, so the inner
            // rectangle ends up no larger than the margin rectangle on any side. Example: inner
            // left 10 and width 100 against margin left 25 gives an offset of 15, width 85 and
            // left 25.
            if (innerPlotAreaRectangle.left < plotsMarginRectangle.left)
            {
                double leftOffset = plotsMarginRectangle.left - innerPlotAreaRectangle.left;
                innerPlotAreaRectangle.width = System.Math.Max(0, innerPlotAreaRectangle.width - leftOffset);
                innerPlotAreaRectangle.left = plotsMarginRectangle.left;
            }

            // The right side is cut by trimming width only and left stays where it is; e.g. inner
            // right 120 against margin right 100 reduces width by 20.
            if (innerPlotAreaRectangle.right > plotsMarginRectangle.right)
            {
                double rightOffset = innerPlotAreaRectangle.right - plotsMarginRectangle.right;
                innerPlotAreaRectangle.width = System.Math.Max(0, innerPlotAreaRectangle.width - rightOffset);
            }

            // Top mirrors the left case: height loses the overlap and top moves down to the margin
            // top.
            if (innerPlotAreaRectangle.top < plotsMarginRectangle.top)
            {
                double topOffset = plotsMarginRectangle.top - innerPlotAreaRectangle.top;
                innerPlotAreaRectangle.height = System.Math.Max(0, innerPlotAreaRectangle.height - topOffset);
                innerPlotAreaRectangle.top = plotsMarginRectangle.top;
            }

            // Bottom mirrors the right case and only height is reduced.
            if (innerPlotAreaRectangle.bottom > plotsMarginRectangle.bottom)
            {
                double bottomOffset = innerPlotAreaRectangle.bottom - plotsMarginRectangle.bottom;
                innerPlotAreaRectangle.height = System.Math.Max(0, innerPlotAreaRectangle.height - bottomOffset);
            }
        }
    }
}
