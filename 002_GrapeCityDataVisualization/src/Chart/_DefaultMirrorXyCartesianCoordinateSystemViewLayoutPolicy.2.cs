/*
 * Lays out Cartesian XY views whose horizontal axes include a mirrored axis, and hands every other
 * axis to the base XY policy. The view filter admits only such views. The range override confines
 * a mirrored horizontal axis's scale to a band of the plot width. The two layout overrides place
 * the mirrored axis, and any vertical axis paired with one, around the point 70% across the plot.
 * Both layout methods set temporary rectangles on the shared render context only while
 * axisView._layout runs, then clear them to null so later axes do not inherit them.
 */
using GrapeCity.DataVisualization.Chart.CoreVisualComponent;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _DefaultXyCartesianCoordinateSystemViewLayoutPolicy
    {

        /// <summary>
        /// Returning null rejects the view for this policy. A view is accepted only if it is an XY
        /// Cartesian view, its layout type and definition type match the two expected values, and
        /// at least one horizontal axis reports itself as mirrored.
        /// </summary>
        protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    var xyView = view as IXyCartesianCoordinateSystemView;
                    if (xyView._getLayoutType() == dt.j("", 59679))
                    {
                        if (xyView._getDefinition()._getType() == dt.j("", 58361))
                        {
                            if (xyView._getHorizontalAxisViews().some(_ => _._isMirror()))
                            {
                                return xyView;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A mirrored axis gets the 30% band at the forward end of the plot. Example: left 100 and
        /// width 500 give the range [450, 600] when forward and [100, 250] otherwise. A null
        /// direction counts as not forward.
        /// </summary>
        protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotRect, bool scaleDirty)
        {
            if (horizontalAxisView._isMirror())
            {
                if (horizontalAxisView._getIsForwardDirection().GetValueOrDefault())
                {
                    // scaleDirty decides between _setRange and _internalSetRange. Both receive the
                    // same two-element range.
                    if (scaleDirty)
                    {
                        horizontalAxisView._scaleModel._setRange(new List<double> { plotRect.left + plotRect.width * 0.7d, plotRect.right });
                    }
                    else
                    {
                        horizontalAxisView._scaleModel._internalSetRange(new List<double> { plotRect.left + plotRect.width * 0.7d, plotRect.right });
                    }
                }
                else
                {
                    if (scaleDirty)
                    {
                        horizontalAxisView._scaleModel._setRange(new List<double> { plotRect.left, plotRect.right - plotRect.width * 0.7d });
                    }
                    else
                    {
                        horizontalAxisView._scaleModel._internalSetRange(new List<double> { plotRect.left, plotRect.right - plotRect.width * 0.7d });
                    }
                }
            }
            else
            {
                base._setHorizontalAxisRange(horizontalAxisView, plotRect, scaleDirty);
            }
        }
        /// <summary>
        /// Non-mirrored axes use the base layout. For a mirrored axis, the method lays out the
        /// axis, and its opposite-side labels if any, without consuming space, and returns
        /// rangeRect unchanged.
        /// </summary>
        protected override IRectangle _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle rangeRect, IRectangle plotRect, IRectangle realPlotRect, ILineAxisView otherAxisView)
        {
            if (!axisView._isMirror())
            {
                return base._layoutHorizontalAxisView(axisView, render, rectangle, context, rangeRect, plotRect, realPlotRect, otherAxisView);
            }

            var top = realPlotRect.top;
            var labelBottom = realPlotRect.bottom;
            var size = 0d;
            var labelSize = 0d;
            // The axis rectangle is 70% of the plot width. When forward, it starts that same
            // distance from the plot's left edge, otherwise at the left edge itself.
            var width = plotRect.width * 0.7;
            var left = plotRect.left;
            var isForwardDirection = axisView._getIsForwardDirection();
            if (isForwardDirection.GetValueOrDefault()) {
                left = plotRect.left + width;
            }
            var layoutCount = axisView._getLayoutCount();

            var labelPosition = axisView.getLabelPosition();
            var viewPosition = axisView.getViewPosition();

            var acutalOrigin = axisView._getAcutalOrigin();
            var hasOtherSide = axisView._hasOtherSide();
            // The axis is re-laid up to layoutCount times. Each new pass runs only when the labels
            // still overlap, and changes the label angle first.
            for (var i = 0; i < layoutCount; i++)
            {
                var suggestHeight = axisView._getSuggestHeight(rectangle.height);
                var measureResult = axisView._measure(render, DrawingFactory.buildSize(width, suggestHeight));
                if (hasOtherSide)
                {
                    // With opposite-side labels, only the line part's height is capped at the
                    // suggested height, and the label height is kept apart for the other-side
                    // rectangle. Otherwise the whole measured height is capped.
                    size = measureResult._linesSize.height > suggestHeight ? suggestHeight : measureResult._linesSize.height;
                    labelSize = measureResult._lablesSize.height;
                }
                else
                {
                    size = measureResult._size.height > suggestHeight ? suggestHeight : measureResult._size.height;
                }

                var forceHeight = axisView._getForceHeight(rectangle.height);
                // A forced height overrides the measured and capped size.
                if (forceHeight.HasValue)
                {
                    forceHeight = axisView._getForceHeight(rectangle.height);
                    size = forceHeight.Value;
                }

                var actualTop = top;
                // Without an origin, the default position puts the axis at the plot's bottom and
                // Left puts it just above the top. Any other position keeps the top edge and
                // collapses the height to 1.
                if (!acutalOrigin.HasValue)
                {
                    if (viewPosition == GrapeCity.DataVisualization.Options.Position._DefaultValue)
                    {
                        actualTop = labelBottom;
                    }
                    else if (viewPosition == GrapeCity.DataVisualization.Options.Position.Left)
                    {
                        actualTop = top - size;
                    }
                    else
                    {
                        size = 1;
                    }
                }
                else if (otherAxisView != null)
                {
                    var position = otherAxisView._scaleModel._value(acutalOrigin);
                    if (viewPosition == GrapeCity.DataVisualization.Options.Position._DefaultValue)
                    {
                        actualTop = position.HasValue ? position.Value : labelBottom;
                    }
                    else if (viewPosition == GrapeCity.DataVisualization.Options.Position.Left)
                    {
                        actualTop = position.HasValue ? position.Value - size : top - size;
                    }
                    else
                    {
                        size = 1;
                    }
                }

                var rect = DrawingFactory.buildRectangle(left, actualTop, width, size);
                // The content rectangle spans the full real plot height over the axis's horizontal
                // band, so the axis can use it while drawing.
                context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(left, plotRect.top, width, realPlotRect.height);
                if (hasOtherSide)
                {
                    var otherSideTop = top;
                    // The opposite-side labels sit above the top for Left and below the bottom for
                    // the default position. Otherwise they start at the top.
                    if (labelPosition == Options.Position.Left)
                    {
                        otherSideTop = top - labelSize;
                    }
                    else if (labelPosition == Options.Position._DefaultValue)
                    {
                        otherSideTop = labelBottom;
                    }

                    context._otherSideRect = DrawingFactory.buildRectangle(left, otherSideTop, width, labelSize);
                    axisView._layout(render, rect, context);
                    context._otherSideRect = null;
                }
                else
                {
                    axisView._layout(render, rect, context);
                }

                context._lineCartesianCoordinateSystemContent = null;
                // Exit after the last allowed pass, or as soon as the labels no longer overlap, so
                // the angle is changed only when another pass will use it.
                if (i == layoutCount - 1) {
                    break;
                }
                if (!axisView._isLabelViewsOverlapped()) {
                    break;
                }

                isForwardDirection = axisView._getIsForwardDirection();
                // Forward axes rotate labels by the negated auto angle and other axes by the
                // positive one.
                if (isForwardDirection.GetValueOrDefault())
                {
                    axisView._autoAngle = -axisView._autoChangeAngle();
                }
                else
                {
                    axisView._autoAngle = axisView._autoChangeAngle();
                }
            }

            return rangeRect;
        }


        /// <summary>
        /// Only a vertical axis whose paired horizontal axis is mirrored gets custom placement;
        /// every other case, including no paired axis, uses the base layout.
        /// </summary>
        protected override IRectangle _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle rangeRect, IRectangle plotRect, IRectangle realPlotRect, ILineAxisView otherAxisView)
        {
            if (otherAxisView == null)
            {
                return base._layoutVerticalAxisView(axisView, render, rectangle, context, rangeRect, plotRect, realPlotRect, otherAxisView);
            }

            if (!otherAxisView._isMirror())
            {
                return base._layoutVerticalAxisView(axisView, render, rectangle, context, rangeRect, plotRect, realPlotRect, otherAxisView);
            }

            var left = rangeRect.left;
            var width = 0d;
            var labelWidth = 0d;
            var right = rangeRect.right;

            var labelPosition = axisView.getLabelPosition();
            var viewPosition = axisView.getViewPosition();
            var hasOtherSide = axisView._hasOtherSide();

            var suggestWidth = axisView._getSuggestWidth(rectangle.width);
            var measureResult = axisView._measure(render, DrawingFactory.buildSize(suggestWidth, plotRect.height));
            if (hasOtherSide)
            {
                // The measured extent is capped at the suggested width, mirroring the horizontal
                // case.
                width = measureResult._linesSize.height > suggestWidth ? suggestWidth : measureResult._linesSize.height;
                labelWidth = measureResult._lablesSize.height;
            }
            else
            {
                width = measureResult._size.height > suggestWidth ? suggestWidth : measureResult._size.height;
            }

            var forceWidth = axisView._getForceWidth(rectangle.width);
            // A forced width overrides the measured value.
            if (forceWidth.HasValue)
            {
                forceWidth = axisView._getForceWidth(rectangle.width);
                width = forceWidth.Value;
            }

            // The axis is anchored at 70% of the real plot width from the plot's left edge.
            // Example: left 100 and real width 500 give 450; with the default position and width
            // 40 the axis starts at 410, ending on that line, while Right starts at 450.
            var begin = plotRect.left + realPlotRect.width * 0.7d;

            if (viewPosition == GrapeCity.DataVisualization.Options.Position._DefaultValue)
            {
                begin -= width;
            }
            else if (viewPosition != GrapeCity.DataVisualization.Options.Position.Right)
            {
                // Positions other than default and Right collapse the axis to width 1 at the
                // anchor.
                width = 1;
            }
            var rect = DrawingFactory.buildRectangle(begin, plotRect.top, plotRect.height, width);


            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotRect.left, plotRect.top, realPlotRect.width, plotRect.height);
            if (hasOtherSide)
            {
                var labelBegin = left;

                // Default puts opposite-side labels left of rangeRect and Right puts them past its
                // right edge. Otherwise they start at its left edge.
                if (labelPosition == GrapeCity.DataVisualization.Options.Position._DefaultValue)
                {
                    labelBegin = left - labelWidth;
                }
                else if (labelPosition == GrapeCity.DataVisualization.Options.Position.Right)
                {
                    labelBegin = right;
                }
                context._otherSideRect = DrawingFactory.buildRectangle(labelBegin, plotRect.top, plotRect.height, labelWidth);
                axisView._layout(render, rect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, rect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
            // Only the label width is added to rangeRect, on the side the labels occupy; the axis
            // itself, placed inside the plot, takes no range space.
            if (hasOtherSide)
            {
                if (labelPosition == Options.Position.Right)
                {
                    right += labelWidth;
                }
                else if (labelPosition == Options.Position._DefaultValue)
                {
                    left -= labelWidth;
                }
            }

            // rangeRect is mutated in place and also returned, so the caller's rectangle reflects
            // the widened range.
            rangeRect.left = left;
            rangeRect.width = right - left;
            return rangeRect;
        }
    }
}
