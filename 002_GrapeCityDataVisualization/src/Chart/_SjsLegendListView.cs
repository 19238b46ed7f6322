/*
 * Lays out legend views in a single row or column and places that strip on one side of the
 * container, following the SjsLegendPosition given at construction. Left, Right and TopRight stack
 * views vertically, while Top, Bottom and any other value lay them out horizontally.
 * _layoutRectangle receives the measured sizes, adds them up along the main axis and takes the
 * largest cross-axis size including margins. It then shrinks a copy of the container to that
 * strip. Hit testing moves the point by the current scroll offsets before testing the content.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.Chart.DrawingFactory;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The default implementation of the legendLayerView, which layouts all the legendViews in a straight line.
    /// </summary>
    public class _SjsLegendListView : _BaseLegendListView
    {
        private readonly SjsLegendPosition _position;

        public _SjsLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, SjsLegendPosition position)
            : base(legendLayerView, legendViews)
        {
            _position = position;
        }

        protected override bool _isVertical()
        {
            switch (_position)
            {
                case SjsLegendPosition.Left:
                case SjsLegendPosition.Right:
                case SjsLegendPosition.TopRight:
                    return true;
                case SjsLegendPosition.Top:
                case SjsLegendPosition.Bottom:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Applies the same position rule as _isVertical to pick an orientation.
        /// </summary>
        public Orientation _suggestedOrientation()
        {
            if (!_isVertical()) return Orientation.Horizontal;
            return Orientation.Vertical;
        }

        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            // space starts at the caller's allSpace and grows by each view's main-axis size;
            // margins count only on the cross axis.
            var count = views.Count;
            var maxSpace = 0d;
            var space = allSpace;
            for (var i = 0; i < count; i++)
            {
                var view = views.get(i);
                var size = sizes.get(i);
                var margin = view._margin();
                if (_isVertical())
                {
                    space += size.height;
                    maxSpace = TypeScript.Math.max(size.width + margin.left + margin.right, maxSpace);
                }
                else
                {
                    space += size.width;
                    maxSpace = TypeScript.Math.max(size.height + margin.top + margin.bottom, maxSpace);
                }
            }

            ISize listSize;
            if (_isVertical())
            {
                // The main-axis length is capped by the container, and the cross axis uses the
                // widest view. For example, vertical views 40 and 60 wide with 5-unit side
                // margins, 20 high each, with allSpace 0 and a container 30 high, give a 70 by 30
                // list.
                listSize = buildSize(maxSpace, TypeScript.Math.min(space, containerRect.height));
            }
            else
            {
                listSize = buildSize(TypeScript.Math.min(space, containerRect.width), maxSpace);
            }

            var position = _position;
            var legendRect = containerRect.clone();
            // Each case changes only the edges that move, so a position not listed here keeps the
            // whole container rectangle. Right and TopRight align to the container's right edge,
            // and Bottom aligns to its bottom edge.
            switch (position)
            {
                case SjsLegendPosition.Left:
                    legendRect.width = listSize.width;
                    break;
                case SjsLegendPosition.Right:
                    legendRect.left = containerRect.right - listSize.width;
                    legendRect.width = listSize.width;
                    break;
                case SjsLegendPosition.Top:
                    legendRect.height = listSize.height;
                    break;
                case SjsLegendPosition.Bottom:
                    legendRect.height = listSize.height;
                    legendRect.top = containerRect.bottom - listSize.height;
                    break;
                // TopRight keeps the container's top but limits both width and height to the list
                // size.
                case SjsLegendPosition.TopRight:
                    legendRect.left = containerRect.right - listSize.width;
                    legendRect.width = listSize.width;
                    legendRect.height = listSize.height;
                    break;
            }
            _setRectangle(legendRect);
        }

        protected override ISize _inflateLegendSize(ISize origin, ILegendOption option)
        {
            // Returns the measured size without inflating it for the legend option.
            return origin.clone();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views on any other z-level never report a hit.
            if (_zLevel != currentZLevel) return null;
            // Adding the scroll offsets turns the point into content coordinates when the list is
            // scrolled.
            return _hitTestContent(buildPoint(_getScrollX() + point.x, _getScrollY() + point.y), currentZLevel, prediction);
        }
    }
}
