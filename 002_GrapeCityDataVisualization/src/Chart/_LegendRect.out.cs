// Copies kept out of the build, moved unchanged from _LegendRect.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Scrollable container owner for one legend view; whether each scrollbar is visible is decided
    /// by the caller and passed through to the base.
    /// </summary>
    public class _LegendScrollableContainerOwner<TOwnerView> : _BaseScrollableContainerOwner<TOwnerView> where TOwnerView : class, ILegendView
    {
        public _LegendScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible) : base(owner, horizontalScrollbarVisible, verticalScrollbarVisible) { }

        /// <summary>
        /// The view's scroll rectangle is passed as both rectangle arguments, and the content logic
        /// size gives the scrollable extent.
        /// </summary>
        protected override IScrollUIContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible) {
            return _ScrollUtility._buildScrollableContainer(this, this._owner, this._owner.__scrollRect, this._owner.__scrollRect, this._owner._contentLogicSize, horizontalScrollbarVisible, verticalScrollbarVisible);
        }

        /// <summary>
        /// Scrolling is forwarded to the legend's content view, not to the legend view itself.
        /// </summary>
        public override void _scrollTo(double x, double y) {
            this._owner._contentView()._scrollTo(x, y);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Aligns legends inside a fixed rectangle. Horizontal layout sets only each legend's rect.left
    /// and vertical layout sets only rect.top, writing directly into the legends' rectangles.
    /// </summary>
    public class _LegendViewLayouter : ILegendViewLayouter
    {
        public _LegendViewLayouter(IRectangle rectangle) {
            this._rectangle = rectangle;
        }

        /// <summary>
        /// The bounds given at construction. Only left, top, width and height are read.
        /// </summary>
        IRectangle _rectangle { get; }

        /// <summary>
        /// A first pass takes the larger of the rectangle width and each legend's width plus its
        /// left and right margins. A legend wider than the rectangle therefore widens the span the
        /// others align within.
        /// </summary>
        public void layoutHorizontal(List<_LegendRect> legends) {
            var rectangle = this._rectangle;
            var maxTotalWidth = rectangle.width;

            foreach (var legend in legends) {
                maxTotalWidth = Math._max(legend.rect.width + legend.margin.left + legend.margin.right, maxTotalWidth);
            }

            foreach (var legend in legends) {
                var legendRect = legend.rect;
                var legendMargin = legend.margin;
                double left = 0.0;
                // With no hAlign, or one other than Center or Right, the left margin is used.
                // Example: span 200, width 100, margins 10 and 20 gives Center (200-100-10-20)/2 =
                // 35 and Right 200-100-20 = 80, both then shifted by rectangle.left.
                var legendItemHoriAlign = legend.view._option.hAlign;
                if (legendItemHoriAlign == null) {
                    left = legendMargin.left;
                } else {
                    switch (legendItemHoriAlign.GetValueOrDefault()) {
                        case HAlign.Center:
                            left = (maxTotalWidth - legendRect.width - legendMargin.left - legendMargin.right) / 2;
                            break;
                        case HAlign.Right:
                            left = maxTotalWidth - legendRect.width - legendMargin.right;
                            break;
                        default:
                            left = legendMargin.left;
                            break;
                    }
                }
                legendRect.left = left + rectangle.left;
            }
        }

        /// <summary>
        /// Vertical counterpart of layoutHorizontal, using heights, top and bottom margins and
        /// vAlign.
        /// </summary>
        public void layoutVertical(List<_LegendRect> legends) {
            var rectangle = this._rectangle;
            var maxTotalHeight = rectangle.height;

            foreach (var legend in legends) {
                maxTotalHeight = Math._max(legend.rect.height + legend.margin.top + legend.margin.bottom, maxTotalHeight);
            }

            foreach (var legend in legends) {
                var legendRect = legend.rect;
                var legendMargin = legend.margin;
                double top = 0.0;
                var legendItemVerticalAlign = legend.view._option.vAlign;
                if (legendItemVerticalAlign == null) {
                    top = legendMargin.top;
                } else {
                    // Example: span 120, height 40, margins 5 and 15 gives Middle (120-40-5-15)/2
                    // = 30 and Bottom 120-40-15 = 65, both then shifted by rectangle.top; no
                    // vAlign or any other value uses the top margin.
                    switch (legendItemVerticalAlign.GetValueOrDefault()) {
                        case VAlign.Middle:
                            top = (maxTotalHeight - legendRect.height - legendMargin.top - legendMargin.bottom) / 2;
                            break;
                        case VAlign.Bottom:
                            top = maxTotalHeight - legendRect.height - legendMargin.bottom;
                            break;
                        default:
                            top = legendMargin.top;
                            break;
                    }
                }
                legendRect.top = top + rectangle.top;
            }
        }
    }
}
