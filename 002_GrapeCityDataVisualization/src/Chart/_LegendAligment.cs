/*
 * Fits a group of legend views into one measured area, stacking their heights when left-aligned
 * and their widths otherwise. Each view is first measured against the whole area, and an itemized
 * view has its default content view initialised with that size before measuring. When the summed
 * extent plus one item padding exceeds the area, each round asks every content view to _enlarge,
 * keeps only the candidate with the smallest cross extent, and calls _restore on all the others.
 * The kept candidate's extent counts toward the overflow, and the rounds continue until the
 * overflow is covered or no candidate remains.
 */
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _LegendAligment
    {
        private readonly ISize _measureLegendSize;
        private readonly bool _isLeftAlign;
        private readonly double _itemPadding;

        public _LegendAligment(ISize measureSize, bool isLeftAlign, double itemPadding) {
            _measureLegendSize = measureSize.clone();
            _isLeftAlign = isLeftAlign;
            _itemPadding = itemPadding;
        }

        public void _align(IRender render, List<ILegendView> legendViews) {
            if (_isLeftAlign) {
                var measureHeight = _measureLegendSize.height;
                // Sum of the measured heights; every view is measured against the full area, not
                // against the space left by earlier views.
                double totalHeight = 0;
                foreach (var legendView in legendViews) {
                    if (legendView is _ItemizedLegendView)
                        (legendView as _ItemizedLegendView)._defaultItemizedLegendContentView()._init(_measureLegendSize);
                    var measureSumSize = legendView._measure(render, DrawingFactory.buildSize(_measureLegendSize.width, _measureLegendSize.height))._size;
                    totalHeight += measureSumSize.height;
                }

                var distanceItem = legendViews.Count;
                // Padding is added once for the whole group, not once per item.
                totalHeight += _itemPadding;
                // Example: area height 100, measured heights 60 and 50, and padding 5 give 115, so
                // 15 must be recovered.
                if (totalHeight > measureHeight) {
                    double needReduceHeight = totalHeight - measureHeight;
                    double _restoreHeight = 0;

                    // Each round keeps one view's enlargement and adds its height; with the
                    // numbers above, candidates of height 10 and then 8 reach 18 and end the loop
                    // after the second round.
                    for (; ; ) {

                        double minWidth = (Double)Double.MaxValue;
                        double reduceHeight = 0;
                        double reduceIndex = 0;
                        for (int index = 0; index < distanceItem; index += 1) {
                            var contentMeasureSize = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(legendViews, index)._contentView()._enlarge();

                            // A null from _enlarge, the base content view's default, means that
                            // view offers no candidate; ties keep the earliest index because the
                            // comparison is strict.
                            if (contentMeasureSize != null && contentMeasureSize.width < minWidth) {
                                minWidth = contentMeasureSize.width;
                                reduceIndex = index;
                                reduceHeight = contentMeasureSize.height;
                            }
                        }

                        // Leaves the loop when no view produced a candidate, or when the chosen
                        // one has zero height and so would make no progress.
                        if (reduceHeight == 0)
                            break;
                        // Only the chosen view keeps the state from this round's _enlarge; every
                        // other view gets _restore.
                        for (int index = 0; index < distanceItem; index += 1) {
                            if (index != reduceIndex)
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(legendViews, index)._contentView()._restore();
                        }
                        _restoreHeight += reduceHeight;



                        if (_restoreHeight >= needReduceHeight)
                            break;
                    }
                }
            }
            else {
                // Same procedure along the horizontal axis: widths are summed, and the candidate
                // with the smallest height is kept, with its width counted toward the overflow.
                var measureWidth = _measureLegendSize.width;
                double totalWidth = 0;
                foreach (var legendView in legendViews) {
                    if (legendView is _ItemizedLegendView)
                        (legendView as _ItemizedLegendView)._defaultItemizedLegendContentView()._init(_measureLegendSize);
                    var measureSumSize = legendView._measure(render, DrawingFactory.buildSize(_measureLegendSize.width, _measureLegendSize.height))._size;
                    totalWidth += measureSumSize.width;
                }

                var distanceItem = legendViews.Count;

                totalWidth += _itemPadding;
                if (totalWidth > measureWidth) {
                    double needReduceWidth = totalWidth - measureWidth;

                    double _restoreWidth = 0;
                    for (; ; ) {
                        double minHeight = (Double)Double.MaxValue;
                        double reduceWidth = 0;
                        double reduceIndex = 0;
                        for (int index = 0; index < distanceItem; index += 1) {
                            var contentMeasureSize = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(legendViews, index)._contentView()._enlarge();
                            if (contentMeasureSize != null && contentMeasureSize.height < minHeight) {
                                minHeight = contentMeasureSize.height;
                                reduceIndex = index;
                                reduceWidth = contentMeasureSize.width;
                            }
                        }

                        if (reduceWidth == 0)
                            break;
                        for (int index = 0; index < distanceItem; index += 1) {
                            if (index != reduceIndex)
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(legendViews, index)._contentView()._restore();
                        }

                        _restoreWidth += reduceWidth;
                        if (_restoreWidth >= needReduceWidth)
                            break;
                    }
                }
            }
        }
    }
}
