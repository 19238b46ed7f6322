/*
 * Lays out a list of legend entries along one side of a container rectangle chosen by an
 * SjsLegendPosition. _isVertical derives the stacking direction from that position, and both the
 * orientation hint and the layout rely on it. The layout sums entry sizes along the stacking
 * direction, takes the widest or tallest entry plus its margins across it, and cuts the legend's
 * rectangle out of the container to match. Hit testing adds the current scroll offset to the point
 * before passing it to the content.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class SjsLegendListView : _BaseLegendListView
    {
        private readonly SjsLegendPosition _position;

        public SjsLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews, SjsLegendPosition position)
            : base(legendLayerView, legendViews)
        {
            _position = position;
        }

        /// <summary>
        /// Left, Right and TopRight stack entries top to bottom; Top, Bottom and any other value
        /// stack them left to right.
        /// </summary>
        protected override bool _isVertical()
        {
            switch (_position)
            {
                case SjsLegendPosition.Left:
                case SjsLegendPosition.Right:
                case SjsLegendPosition.TopRight:
                    return true;

                default:
                    return false;
            }
        }

        public Orientation _suggestedOrientation()
        {
            if (!_isVertical())
            {
                return Orientation.Horizontal;
            }
            else
            {
                return Orientation.Vertical;
            }
        }

        /// <summary>
        /// Entry sizes are read from sizes by the same index as views, so sizes must hold at least
        /// as many items as views. Example, vertical with entries 40x20 and 60x20, margins 5 left
        /// and right, allSpace starting at 0: allSpace becomes 40, actualSpace becomes max(50, 70)
        /// = 70, and the suggested size is 70 by min(40, container height).
        /// </summary>
        protected override void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ILegendView> views, IRectangle containerRect, double allSpace)
        {
            double actualSpace = 0;

            var viewsLength = views.Count;
            for (int i = 0; i < viewsLength; i++)
            {
                ILegendView view = views.@get(i);
                var originalSize = sizes.@get(i);

                var viewMargin = view._margin();

                if (_isVertical())
                {
                    // Margins are counted only in the cross-axis extent; the stacking-axis total
                    // adds bare entry sizes to whatever allSpace was passed in.
                    allSpace += originalSize.height;

                    actualSpace = Math.max(originalSize.width + viewMargin.left + viewMargin.right, actualSpace);
                }
                else
                {
                    allSpace += originalSize.width;

                    actualSpace = Math.max(originalSize.height + viewMargin.top + viewMargin.bottom, actualSpace);
                }
            }

            // Clamping to the container keeps the legend's length inside it even when the entries
            // together are longer.
            ISize suggestSize;
            if (_isVertical())
            {
                suggestSize = DrawingFactory.buildSize(actualSpace, Math.min(allSpace, containerRect.height));
            }
            else
            {
                suggestSize = DrawingFactory.buildSize(Math.min(allSpace, containerRect.width), actualSpace);
            }

            IRectangle rectangle;
            // Every case starts from a clone of the container. Right and TopRight move the left
            // edge so that the right edges line up, and Bottom moves the top so that the bottom
            // edges line up. TopRight also trims the height, and an unknown position takes the
            // whole container.
            switch (_position)
            {
                case SjsLegendPosition.Left:
                    rectangle = containerRect.clone();
                    rectangle.width = suggestSize.width;
                    break;

                case SjsLegendPosition.Right:
                    rectangle = containerRect.clone();
                    rectangle.left = containerRect.right - suggestSize.width;
                    rectangle.width = suggestSize.width;
                    break;

                case SjsLegendPosition.Top:
                    rectangle = containerRect.clone();
                    rectangle.height = suggestSize.height;
                    break;

                case SjsLegendPosition.Bottom:
                    rectangle = containerRect.clone();
                    rectangle.height = suggestSize.height;
                    rectangle.top = containerRect.bottom - suggestSize.height;
                    break;

                case SjsLegendPosition.TopRight:
                    rectangle = containerRect.clone();
                    rectangle.left = containerRect.right - suggestSize.width;
                    rectangle.width = suggestSize.width;
                    rectangle.height = suggestSize.height;
                    break;

                default:
                    rectangle = containerRect.clone();
                    break;
            }

            _setRectangle(rectangle);
        }

        /// <summary>
        /// Entries keep their measured size, and the legend option is not consulted.
        /// </summary>
        protected override ISize _inflateLegendSize(ISize origin, ILegendOption option)
        {
            return origin.clone();
        }

        /// <summary>
        /// Only a view on the requested z-level answers. The point is shifted by the scroll offsets
        /// into content coordinates, so scrolled entries are hit where they are drawn.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            return _hitTestContent(DrawingFactory.buildPoint(_getScrollX() + point.x, _getScrollY() + point.y), currentZLevel, prediction);
        }
    }
}
