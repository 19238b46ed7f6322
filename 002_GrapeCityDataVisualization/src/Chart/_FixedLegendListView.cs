/*
 * Lays out a legend list docked to one side of the container. Left and right make the list
 * vertical, while top and bottom make it horizontal. The layout adds up each view's size along the
 * list direction and takes the largest cross-direction size, margins included, as its thickness.
 * For scrollable lists, group options can cap or replace that thickness. It then cuts a strip of
 * that size off the matching edge of the container rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FixedLegendListView : _BaseLegendListView
    {
        public _FixedLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, LegendPosition position) : base(legendLayerView, legendViews)
        {
            this._position = position;
        }

        private LegendPosition _m475__position;

        public LegendPosition _position
        {
            get
            {
                return this._m475__position;
            }
            set
            {
                this._m475__position = value;
            }
        }

        /// <summary>
        /// Only Left and Right count as vertical; Top, Bottom and any other value give a horizontal
        /// layout.
        /// </summary>
        protected override bool _isVertical()
        {
            LegendPosition position = this._position;

            if (position == LegendPosition.Left)
            {
                return true;
            }
            else
            {
                if (position == LegendPosition.Right)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Margins add to the thickness but not to the running length, which starts from allSpace.
        /// </summary>
        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            double thickness = 0;
            double space = allSpace;
            int count = views.Count;

            for (int index = 0; index < count; index += 1)
            {
                ILegendView view = views.get(index);
                ISize size = sizes.get(index);
                IMarginOption margin = view._margin();

                // Example, vertical: heights 20 and 30 with allSpace 10 give a space of 60; widths
                // 40 and 30 with left and right margins of 5 each give a thickness of max(50, 40),
                // which is 50.
                if (_isVertical())
                {
                    space += size.height;
                    thickness = Math.max(size.width + margin.left + margin.right, thickness);
                }
                else
                {
                    space += size.width;
                    thickness = Math.max(size.height + margin.top + margin.bottom, thickness);
                }
            }

            ISize legendSize;
            if (_isVertical())
            {
                // If both are set, the group max width wins and only caps the thickness; a group
                // width alone replaces the thickness outright, even when it is larger.
                if (_scrollable())
                {
                    double? groupMaxWidth = _groupMaxWidth();
                    double? groupWidth = _groupWidth();
                    if (groupMaxWidth.HasValue)
                    {
                        thickness = Math.min(groupMaxWidth.Value, thickness);
                    }
                    else
                    {
                        if (groupWidth.HasValue)
                        {
                            thickness = groupWidth.Value;
                        }
                    }
                }

                // The length is clipped to the container, so with the example above and a
                // container height of 50, the legend is 50 by 50.
                legendSize = DrawingFactory.buildSize(thickness, Math.min(space, containerRect.height));
            }
            else
            {
                // This is the horizontal mirror of the vertical case, using the group height
                // options instead.
                if (_scrollable())
                {
                    double? groupMaxHeight = _groupMaxHeight();
                    double? groupHeight = _groupHeight();
                    if (groupMaxHeight.HasValue)
                    {
                        thickness = Math.min(groupMaxHeight.Value, thickness);
                    }
                    else
                    {
                        if (groupHeight.HasValue)
                        {
                            thickness = groupHeight.Value;
                        }
                    }
                }

                legendSize = DrawingFactory.buildSize(Math.min(space, containerRect.width), thickness);
            }

            // A clone is used so that the container rectangle is not changed; only the dimension
            // facing the docked edge is shrunk.
            IRectangle rectangle = containerRect.clone();
            switch (this._position)
            {
                case LegendPosition.Left:
                    rectangle.width = legendSize.width;
                    break;
                case LegendPosition.Right:
                    // Right and bottom move the strip so that its far edge lines up with the
                    // container's edge; left and top keep the container's origin.
                    rectangle.left = containerRect.right - legendSize.width;
                    rectangle.width = legendSize.width;
                    break;
                case LegendPosition.Top:
                    rectangle.height = legendSize.height;
                    break;
                case LegendPosition.Bottom:
                    rectangle.height = legendSize.height;
                    rectangle.top = containerRect.bottom - legendSize.height;
                    break;
            }

            _setRectangle(rectangle);
        }
    }
}
