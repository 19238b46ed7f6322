/*
 * Lays out a list of legend views along one edge of the container according to an
 * SjsLegendPosition. Left, Right and TopRight stack the legends vertically, and the other
 * positions stack them horizontally. _layoutRectangle sums the legend sizes along the stacking
 * axis, takes the largest cross size including margins, then trims a copy of the container
 * rectangle to that band at the matching edge.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.Components.Base;
using GrapeCity.DataVisualization.Components;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsLegendListView : _BaseLegendListView
    {
        readonly SjsLegendPosition _position;

        public _SjsLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, SjsLegendPosition position) : base(legendLayerView, legendViews){ _position = position;}
        /// <summary>
        /// TopRight counts as vertical, together with Left and Right.
        /// </summary>
        protected override bool _isVertical()
        {
            if (_position == SjsLegendPosition.Left || _position == SjsLegendPosition.Right) {
                return true;
            }
            return _position == SjsLegendPosition.TopRight;
        }

        public Orientation _suggestedOrientation()
        {
            if (!this._isVertical()) {
                return Orientation.Horizontal;
            }
            return Orientation.Vertical;
        }

        /// <summary>
        /// Length starts from allSpace and adds each legend's size along the axis; thickness is the
        /// largest cross size plus that view's margins. Example: vertical, allSpace 10, heights 50
        /// and 60 give a length of 120, capped at the container height; widths 80 and 100 with
        /// left+right margins of 12 give a thickness of 112.
        /// </summary>
        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            double thickness, length;
            int count;
            ISize legendSize;

            length  = allSpace;
            thickness = 0;
            count  = views.Count;
            // views and sizes are read at the same index, so sizes must hold at least as many
            // entries as views.
            for (int i = 0; i < count; i++) {
                ILegendView view  = views.get(i);

                ISize size  = sizes.get(i);
                IMarginOption margin;

                margin  = view._margin();
                if (this._isVertical()) {
                    length  = length + size.height;
                    thickness  = GrapeCity.DataVisualization.TypeScript.Math.max(size.width + margin.left + margin.right, thickness);
                }
                else {
                    length  = length + size.width;
                    thickness  = GrapeCity.DataVisualization.TypeScript.Math.max(size.height + margin.top + margin.bottom, thickness);
                }
            }
            if (this._isVertical()) {
                legendSize  = DrawingFactory.buildSize(thickness, GrapeCity.DataVisualization.TypeScript.Math.min(length, containerRect.height));
            }
            else {
                legendSize  = DrawingFactory.buildSize(GrapeCity.DataVisualization.TypeScript.Math.min(length, containerRect.width), thickness);
            }
            {
                IRectangle rect;

                rect  = containerRect.clone();
                // The switch works on a clone, so containerRect itself is not changed. Right and
                // Bottom anchor to the far edge; TopRight anchors right and keeps the container's
                // top. A value not listed leaves the full container rectangle.
                switch (_position) {
                    case SjsLegendPosition.Left:{
                        rect.width  = legendSize.width;
                        break;
                    }
                    case SjsLegendPosition.Right:{
                        rect.left  = containerRect.right - legendSize.width;
                        rect.width  = legendSize.width;
                        break;
                    }
                    case SjsLegendPosition.Top:{
                        rect.height  = legendSize.height;
                        break;
                    }
                    case SjsLegendPosition.Bottom:{
                        rect.height  = legendSize.height;
                        rect.top  = containerRect.bottom - legendSize.height;
                        break;
                    }
                    case SjsLegendPosition.TopRight:{
                        rect.left  = containerRect.right - legendSize.width;
                        rect.width  = legendSize.width;
                        rect.height  = legendSize.height;
                        break;
                    }
                }
                this._setRectangle(rect);
            }
        }
        /// <summary>
        /// No inflation: the list keeps each legend's measured size and returns a copy.
        /// </summary>
        protected override ISize _inflateLegendSize(ISize origin, ILegendOption option)
        {
            return origin.clone();
        }

        /// <summary>
        /// Hits count only at this view's own z level; the point is offset by the scroll position
        /// before the content is tested.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel) {
                return null;
            }
            return this._hitTestContent(DrawingFactory.buildPoint(this._getScrollX() + point.x, this._getScrollY() + point.y), currentZLevel, prediction);
        }
    }
}
