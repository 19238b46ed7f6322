/*
 * Computes the geometry of a rankflow plot and hands each child view its rectangle. One pass
 * measures the plot, derives a common node size from measured content and the configured width and
 * height, sizes the rank labels and flow title from the first flow's text options, then works out
 * a left gutter, row and column spacing and the boundary that holds the node grid. Category titles
 * go along the top at the node column pitch, each node is placed by linear interpolation of its
 * value between the top and bottom rows, and each flow's labels sit on a fixed row grid. Spacing
 * left unconfigured is derived from the given rectangle; configured spacing instead sets the
 * plot's extent.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.Math;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Holds no per-layout state, so the one shared instance can serve every rankflow view.
    /// </summary>
    public class _DefaultRankflowPlotViewLayoutPolicy : IRankflowPlotViewLayoutPolicy
    {
        public static readonly _DefaultRankflowPlotViewLayoutPolicy _defaultLayoutPolicy = new _DefaultRankflowPlotViewLayoutPolicy();

        public void _layoutRankflowPlotView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowPlotView rankflowPlotView)
        {
            var self = this;
            var rankflowOption = ((IRankflowPlotDefinition)rankflowPlotView._getDefinition())._getRankflowOption();
            var parallelPlotModel = rankflowPlotView._getParallelPlotDataModel();
            var categoryValues = parallelPlotModel._getCategoryValues();
            var categoryCount = categoryValues.Length;

            // With fewer than two categories nothing is laid out; derived column spacing later
            // divides by categoryCount - 1.
            if (categoryCount <= 1)
            {
                return;
            }

            var seriesCount = parallelPlotModel._getSeriesList().Length;
            var configedWidth = rankflowOption?.width;
            var configedHeight = rankflowOption?.height;

            var results = rankflowPlotView._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));

            // Default node size is 84 by 84, kept for a dimension when nothing measured or
            // configured applies to it.
            var nodeSize = DrawingFactory.buildSize(84, 84);

            // Node width is the widest of measured node, flow title, category title and configured
            // width, so a column also fits its category title: 60, 90, 70 and no configured width
            // give 90.
            if (results._maxNodeSize != null || results._maxFlowTitleSize != null || results._maxCategoryTitleSize != null || configedWidth != null)
            {
                nodeSize.width = Max(results._maxNodeSize == null ? 0.0 : results._maxNodeSize.width,
                    results._maxFlowTitleSize == null ? 0.0 : results._maxFlowTitleSize.width,
                    results._maxCategoryTitleSize == null ? 0.0 : results._maxCategoryTitleSize.width,
                    configedWidth == null ? 0.0 : configedWidth.Value);
            }

            if (results._maxNodeSize != null || results._maxFlowTitleSize != null)
            {
                nodeSize.height = Max(results._maxNodeSize == null ? 0.0 : results._maxNodeSize.height,
                    results._maxFlowTitleSize == null ? 0.0 : results._maxFlowTitleSize.height);
            }

            // A configured height wins over the measured heights even when it is smaller.
            if (configedHeight != null)
            {
                nodeSize.height = (double)configedHeight;
            }

            // Rank label boxes share the node height; these widths are provisional and are
            // overwritten by _setFlowRankSize in the next traversal.
            var flowHeadRankMaxVisualSize = DrawingFactory.buildSize(results._maxHeadRankSize == null ? 0 : results._maxHeadRankSize.width, nodeSize.height);
            var flowLeftRankMaxVisualSize = DrawingFactory.buildSize(results._maxLeftRankSize == null ? 0 : results._maxLeftRankSize.width, nodeSize.height);
            var flowRightRankMaxVisualSize = DrawingFactory.buildSize(results._maxRightRankSize == null ? 0 : results._maxRightRankSize.width, nodeSize.height);
            // The flow title box is node-sized, or zero when no flow title was measured, which
            // also keeps it out of the left gutter.
            var flowTitleMaxVisualSize = results._maxFlowTitleSize == null ? DrawingFactory.buildSize(0, 0) : DrawingFactory.buildSize(nodeSize.width, nodeSize.height);

            // Sizes the shared label boxes from the first flow's text options by mutating the size
            // objects in place; setting _cancel after that flow asks the traversal to stop there.
            rankflowPlotView._traverseRankflowFlowView<_TraverseContext>(new ITraverseCallbackWithContext<IRankflowFlowView, _TraverseContext>((flowView, traverseContext) =>
            {
                var flowHeadRankView = flowView._getFlowHeadRankView();
                if (flowHeadRankView != null)
                {
                    self._setFlowRankSize(flowHeadRankMaxVisualSize, flowHeadRankView._getTextOption(), true);
                }

                var flowTitleView = flowView._getFlowTitleView();
                if (flowTitleView != null)
                {
                    var configedFlowTitleStyle = flowTitleView._getTextOption();
                    var configedFlowTitleMaxWidth = configedFlowTitleStyle == null ? null : configedFlowTitleStyle.maxWidth;
                    // A configured maxWidth can only narrow the flow title box, never widen it.
                    if (configedFlowTitleMaxWidth != null && flowTitleMaxVisualSize.width > (double)configedFlowTitleMaxWidth)
                    {
                        flowTitleMaxVisualSize.width = (double)configedFlowTitleMaxWidth;
                    }
                }

                var flowLeftRankView = flowView._getFlowLeftRankView();
                if (flowLeftRankView != null)
                {
                    self._setFlowRankSize(flowLeftRankMaxVisualSize, flowLeftRankView._getTextOption(), false);
                }

                var flowRightRankView = flowView._getFlowRightRankView();
                if (flowRightRankView != null)
                {
                    self._setFlowRankSize(flowRightRankMaxVisualSize, flowRightRankView._getTextOption(), false);
                }

                traverseContext._cancel = true;
            }), new _TraverseContext());

            // The title band height is the taller of the plot title and the tallest category
            // title; it sits above the node grid.
            var maxChildTitleSize = DrawingFactory.buildSize(results._titleSize == null ? 0.0 : results._titleSize.width,
                Max(results._titleSize == null ? 0.0 : results._titleSize.height,
                    results._maxCategoryTitleSize == null ? 0.0 : results._maxCategoryTitleSize.height));

            var titleSize = DrawingFactory.buildSize(results._titleSize == null ? 0.0 : results._titleSize.width, maxChildTitleSize.height);
            var categoryTitleSize = DrawingFactory.buildSize(nodeSize.width, maxChildTitleSize.height);

            // With a head rank or flow title present, the title column width becomes their
            // combined width instead of the measured plot title width.
            if (results._maxHeadRankSize != null || results._maxFlowTitleSize != null)
            {
                titleSize.width = flowHeadRankMaxVisualSize.width +
                    flowTitleMaxVisualSize.width;
            }

            var rowSpace = rankflowOption == null ? (double?)null : rankflowOption.rowSpace;
            var separationSpace = rankflowOption == null ? (double?)null : rankflowOption.separationSpace;
            var columnSpace = rankflowOption == null ? (double?)null : rankflowOption.columnSpace;

            // Without rowSpace the free height is split into seriesCount + 1 equal gaps: height
            // 500, title band 40, node height 84 and 3 series give (500 - 40 - 252) / 4 = 52.
            var rowNodeMaxSpaceV = rowSpace != null
                ? (double)rowSpace
                : (rectangle.height - maxChildTitleSize.height - nodeSize.height * seriesCount) / (seriesCount + 1);


            // Gap between the title column and the node area defaults to 46.
            var popupSpaceH = separationSpace != null ? (double)separationSpace : 46;
            // One twenty-fourth of the node height (3.5 for 84) is both the gap beside rank labels
            // and the offset between a node's value line and its top edge.
            var valueValidMinLength = nodeSize.height / 24;

            var childMarginTop = maxChildTitleSize.height + rowNodeMaxSpaceV;
            // With derived spacing a bottom gap equal to the row gap is kept below the grid; a
            // configured rowSpace adds none.
            var flowTitleMarginTop = rowSpace != null ? 0.0 : rowNodeMaxSpaceV;
            var flowRightRankMarginRight = flowRightRankMaxVisualSize.width > 0.0 ? flowRightRankMaxVisualSize.width + valueValidMinLength : 0.0;

            // flowWidth is the left gutter before the first node column: title column plus
            // separation, then the left rank label plus its gap.
            var flowWidth = 0.0;
            if (titleSize.width > 0.0)
            {
                flowWidth += titleSize.width;
                flowWidth += popupSpaceH;
            }

            if (flowLeftRankMaxVisualSize.width > 0.0)
            {
                flowWidth += flowLeftRankMaxVisualSize.width + valueValidMinLength;
            }

            // right and bottom are extents from the rectangle's left and top. Configured spacing
            // grows them with the content, e.g. gutter 150, columnSpace 40 and 4 columns of 84
            // with no right label give 150 + 120 + 336 = 606; otherwise they are the rectangle's
            // width and height.
            var right = columnSpace != null ? flowWidth + (double)columnSpace * (categoryCount - 1) +
                categoryCount * nodeSize.width + flowRightRankMarginRight : rectangle.width;

            var bottom = rowSpace != null ? maxChildTitleSize.height + seriesCount * (double)rowSpace + seriesCount * nodeSize.height : rectangle.height;

            // The boundary holds only the node columns, excluding the gutter, the right label
            // margin, the title band and the bottom gap.
            var flowBoundaryRectangle = DrawingFactory.buildRectangle(rectangle.left + flowWidth,
                rectangle.top + childMarginTop,
                right - flowWidth - flowRightRankMarginRight,
                bottom - childMarginTop - flowTitleMarginTop);

            // Derived column spacing spreads the leftover width over the gaps between columns:
            // boundary width 600 with 4 columns of 84 gives (600 - 336) / 3 = 88.
            var columnSpaceH = columnSpace != null ? (double)columnSpace : categoryCount == 1 ? 0 : (flowBoundaryRectangle.width - categoryCount * nodeSize.width) / (categoryCount - 1);

            var rankflowTitleView = rankflowPlotView._getRankflowTitleView();
            if (rankflowTitleView != null)
            {
                // The plot title takes the top-left corner above the left gutter.
                var titleViewRectangle = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, titleSize.width, titleSize.height);
                rankflowTitleView._layout(render, titleViewRectangle, context);
            }

            // The first category title starts at the first node column and is exactly one node
            // wide.
            var titlePlotAreaRectangle = DrawingFactory.buildRectangle(flowBoundaryRectangle.left,
                rectangle.top,
                categoryTitleSize.width, categoryTitleSize.height);

            rankflowPlotView._traverseRankflowCategoryTitleView<_TraverseContext>(new ITraverseCallbackWithContext<IRankflowLabelView, _TraverseContext>((categoryTitleView, traverseContext) =>
            {
                categoryTitleView._layout(render, titlePlotAreaRectangle, context);
                // Stepping by title width plus columnSpaceH matches the node column pitch, so
                // title k lines up above column k.
                titlePlotAreaRectangle.left = titlePlotAreaRectangle.right + columnSpaceH;
                traverseContext._index = traverseContext._index + 1;
            }), new _TraverseContext());

            // The content area spans the full extent from the rectangle's left edge, gutter
            // included, over the boundary's vertical band; flows and the right rank labels are
            // placed in it.
            var contentPlotAreaRectangle = DrawingFactory.buildRectangle(rectangle.left, flowBoundaryRectangle.top, right, flowBoundaryRectangle.height);
            // Two stops pair rank values with value-line y positions. With several series, rank 1
            // maps just below the content top and rank seriesCount to the last row, whose node
            // bottom meets the content bottom; with one series the second stop is one row pitch
            // lower and paired with value 24.
            var flowTitleValueYList = seriesCount <= 1
                ? new List<double>()
                    {
                        contentPlotAreaRectangle.top + nodeSize.height / 24,
                        contentPlotAreaRectangle.top + nodeSize.height / 24 + rowNodeMaxSpaceV +
                        nodeSize.height
                    }
                : new List<double>()
                    {
                        contentPlotAreaRectangle.top + nodeSize.height / 24,
                        contentPlotAreaRectangle.bottom - nodeSize.height + nodeSize.height / 24
                    };
            var flowTitleValueList = seriesCount <= 1 ? new List<double>()
            {
                1,
                24
            } : new List<double>() { 1, seriesCount };

            rankflowPlotView._traverseRankflowFlowView<ITraverseContext>(new ITraverseCallbackWithContext<IRankflowFlowView, ITraverseContext>((flowView, traverseContext) =>
            {
                flowView._traverseNodeView<ITraverseContext>(new ITraverseCallbackWithContext<IRankflowNodeView, ITraverseContext>((nodeView, nodeContext) =>
                {
                    // Nodes whose value is null or NaN get no rectangle and no layout. With top
                    // 92, bottom 500, node height 84 and 3 series the stops are 95.5 and 419.5, so
                    // value 2 lands at 257.5 and the node top at 254.
                    var nodeValueY = self._calcValueInContextRect(flowTitleValueYList, flowTitleValueList, nodeView._getValue()._value());
                    if (nodeValueY == null)
                    {
                        return;
                    }

                    var categoryIndex = GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(categoryValues, nodeView._getCategoryValue());
                    // The column comes from the category's index in categoryValues, at the same
                    // pitch as the category titles.
                    var nodeX = flowBoundaryRectangle.left + (nodeSize.width + columnSpaceH) * categoryIndex;
                    var nodeTop = (double)nodeValueY - nodeSize.height / 24;
                    nodeView._setRect(DrawingFactory.buildRectangle(nodeX, nodeTop, nodeSize.width, nodeSize.height));
                    nodeView._layout(render, context);
                }), null);

                // Each flow's labels sit on a fixed row grid by traversal index rather than on
                // the node's value position.
                var nodeY = rectangle.top + childMarginTop + (rowNodeMaxSpaceV + nodeSize.height) * traverseContext._index;
                // Nodes are given rectangles before the flow itself is laid out, so each node with
                // a value already has its rectangle when flow layout runs.
                flowView._layout(render, contentPlotAreaRectangle, context);
                var flowHeadRankView = flowView._getFlowHeadRankView();
                if (flowHeadRankView != null)
                {
                    // The head rank label sits at the far left of the content area, and the flow
                    // title directly to its right.
                    var flowHeadRankViewRectangle = DrawingFactory.buildRectangle(contentPlotAreaRectangle.left,
                        nodeY,
                        flowHeadRankMaxVisualSize.width, flowHeadRankMaxVisualSize.height);
                    flowHeadRankView._layout(render, flowHeadRankViewRectangle, context);
                }

                var flowTitleView = flowView._getFlowTitleView();
                if (flowTitleView != null)
                {
                    var flowTitleViewRectangle = DrawingFactory.buildRectangle(contentPlotAreaRectangle.left + flowHeadRankMaxVisualSize.width,
                        nodeY,
                        flowTitleMaxVisualSize.width, flowTitleMaxVisualSize.height);
                    flowTitleView._layout(render, flowTitleViewRectangle, context);
                }

                var flowLeftRankView = flowView._getFlowLeftRankView();
                if (flowLeftRankView != null)
                {
                    // The left rank label ends valueValidMinLength before the first node column.
                    var flowLeftRankViewRectangle = DrawingFactory.buildRectangle(flowBoundaryRectangle.left - valueValidMinLength - flowLeftRankMaxVisualSize.width, nodeY,
                        flowLeftRankMaxVisualSize.width, flowLeftRankMaxVisualSize.height);
                    flowLeftRankView._layout(render, flowLeftRankViewRectangle, context);
                }

                var flowRightRankView = flowView._getFlowRightRankView();
                if (flowRightRankView != null)
                {
                    // The right rank label is flush with the content's right edge, inside the
                    // margin reserved by flowRightRankMarginRight.
                    var flowRightRankViewRectangle = DrawingFactory.buildRectangle(contentPlotAreaRectangle.right - flowRightRankMaxVisualSize.width, nodeY,
                        flowRightRankMaxVisualSize.width, flowRightRankMaxVisualSize.height);
                    flowRightRankView._layout(render, flowRightRankViewRectangle, context);
                }

                // Advances the row index that places the next flow's labels one row pitch lower.
                traverseContext._index = traverseContext._index + 1;
            }), new _TraverseContext());
        }


        /// <summary>
        /// Linear interpolation mapping v from valueStops[0]..valueStops[1] onto
        /// contextStops[0]..contextStops[1], reading only the first two entries; values outside the
        /// span extrapolate along the same line. Equal value stops would divide by zero, so a point
        /// one twenty-fourth of the way along is returned instead.
        /// </summary>
        double? _calcValueInContextRect(List<double> contextStops, List<double> valueStops, double? v)
        {
            if (v == null || isNaN(v))
            {
                return null;
            }

            var v0 = contextStops[0];
            var vi0 = valueStops[0];
            var v1 = contextStops[1];
            var vi1 = valueStops[1];
            if (vi1 == vi0)
            {
                return (v1 - v0) / 24 + v0;
            }
            return ((v1 - v0) / (vi1 - vi0) * ((double)v - vi0) + v0);
        }

        /// <summary>
        /// Overwrites size.width in place, discarding the measured width; only the width changes,
        /// the height stays the node height.
        /// </summary>
        void _setFlowRankSize(ISize size, IRankflowPlotConfigTextOption textOption, bool autoAdaptProportion)
        {
            var configedWidth = textOption == null ? null : textOption.width;
            var configedMaxWidth = textOption == null ? null : textOption.maxWidth;

            // Side labels get max(height, 84) as width, capped by maxWidth; a configured width is
            // not used for them.
            if (!autoAdaptProportion)
            {
                size.width = Max(size.height, 84);
                if (configedMaxWidth != null && size.width > (double)configedMaxWidth)
                {
                    size.width = (double)configedMaxWidth;
                }
                return;
            }

            // The head label starts at 24 times that base, is replaced by a configured width, then
            // capped: node height 84 with maxWidth 200 gives 2016, then 200.
            size.width = 24 * Max(size.height, 84);

            if (configedWidth != null)
            {
                size.width = (double)configedWidth;
            }

            if (configedMaxWidth == null)
            {
                return;
            }

            if (size.width > (double)configedMaxWidth)
            {
                size.width = (double)configedMaxWidth;
            }
        }

    }

}
