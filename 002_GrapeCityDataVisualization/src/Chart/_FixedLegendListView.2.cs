/*
 * Lays out the legends of one edge as a single strip and stores the strip's rectangle.
 * _layoutRectangle sums the legend lengths along the edge and takes the largest legend thickness
 * across it. When the list scrolls it applies group limits, and it then pins the strip to the edge
 * named by _position. Left and right strips run vertically, while top and bottom strips run
 * horizontally.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FixedLegendListView : _BaseLegendListView
    {
        private LegendPosition _position1;
        public _FixedLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, LegendPosition position) : base(legendLayerView, legendViews)
        {
            _position = position;
        }
        public LegendPosition _position
        {
            set
            {
                _position1 = value;
            }
            get
            {
                return _position1;
            }
        }
        protected override bool _isVertical()
        {
            LegendPosition position = _position;
            return position == LegendPosition.Left || position == LegendPosition.Right;
        }
        /// <summary>
        /// For vertical strips the length is the sum of heights and the thickness is the widest
        /// width plus left and right margins; horizontal strips swap the axes. Margins count only
        /// toward thickness. Example: a left strip with legends 60x20 and 80x30, each with 5 of
        /// margin left and right, and allSpace 0 gives space 50 and width 90.
        /// </summary>
        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            var space = allSpace;
            // Despite its name this holds the strip's thickness across the edge, which is a height
            // for top and bottom strips.
            double width = 0;
            int len = views.Count;
            for (int i = 0; i < len; i++)
            {
                var view = ArrayExtension.get(views, i);
                var size = ArrayExtension.get(sizes, i);
                {
                    var margin = view._margin();
                    if (_isVertical())
                    {
                        space += size.height;
                        width = Math.max(size.width + margin.left + margin.right, width);
                    }
                    else
                    {
                        space += size.width;
                        width = Math.max(size.height + margin.top + margin.bottom, width);
                    }
                }
            }
            ISize possibleSize;
            if (_isVertical())
            {
                {
                    if (_scrollable())
                    {
                        {
                            var groupMaxWidth = _groupMaxWidth();
                            var groupWidth = _groupWidth();
                            // A maximum group width only caps the measured thickness, while a
                            // fixed group width replaces it outright; the maximum wins when both
                            // are set. These limits apply only while the list is scrollable.
                            if (((null == groupMaxWidth) ? 0 : 1) != 0)
                            {
                                width = Math.min(groupMaxWidth.Value, width);
                            }
                            else if (((null == groupWidth) ? 0 : 1) != 0)
                            {
                                width = groupWidth.Value;
                            }
                        }
                    }
                    // The length is clamped to the container, so legends longer than the available
                    // height do not enlarge the strip.
                    possibleSize = DrawingFactory.buildSize(width, Math.min(space, containerRect.height));
                }
            }
            else
            {
                {
                    if (_scrollable())
                    {
                        {
                            var groupMaxHeight = _groupMaxHeight();
                            var groupHeight = _groupHeight();
                            if (((null == groupMaxHeight) ? 0 : 1) != 0)
                            {
                                width = Math.min(groupMaxHeight.Value, width);
                            }
                            else if (((null == groupHeight) ? 0 : 1) != 0)
                            {
                                width = groupHeight.Value;
                            }
                        }
                    }
                    possibleSize = DrawingFactory.buildSize(Math.min(space, containerRect.width), width);
                }
            }
            // Only the thickness is copied into the rectangle, and its length along the edge stays
            // the container's. In the example above, a left strip in a 400-high container becomes
            // 90 wide and 400 high at the container's left.
            var rect = containerRect.clone();
            switch (_position)
            {
                case LegendPosition.Left:
                    {
                        rect.width = possibleSize.width;
                        break;
                    }
                case LegendPosition.Right:
                    {
                        // Right and bottom strips align with the far edge of the container rather
                        // than with its origin.
                        rect.left = containerRect.right - possibleSize.width;
                        rect.width = possibleSize.width;
                        break;
                    }
                case LegendPosition.Top:
                    {
                        rect.height = possibleSize.height;
                        break;
                    }
                case LegendPosition.Bottom:
                    {
                        rect.height = possibleSize.height;
                        rect.top = containerRect.bottom - possibleSize.height;
                        break;
                    }
            }
            _setRectangle(rect);
        }
    }
}
