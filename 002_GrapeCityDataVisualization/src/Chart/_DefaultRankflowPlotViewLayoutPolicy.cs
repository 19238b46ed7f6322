/*
 * Lays out a rankflow plot: it sizes nodes from measured titles and rankflow options, derives row,
 * column and separation spacing, then places the plot title, the category titles, each node and
 * each flow's rank and title labels. All of this runs inside _layoutRankflowPlotView, which
 * measures first, then sizes the label columns from the first flow view through
 * measureRankflowLabelView, then computes the flow area, and finally traverses the flows. A node's
 * vertical position comes from ordinaryScaleToRealNumber, which maps its rank value linearly
 * between two pixel anchors. Size objects built early are changed inside the traversals and read
 * by later steps, so the order of the steps matters.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using TS = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultRankflowPlotViewLayoutPolicy : IRankflowPlotViewLayoutPolicy
    {
        /// <summary>
        /// Shared instance; the class has no instance fields, so one object can serve every layout
        /// call.
        /// </summary>
        public static readonly _DefaultRankflowPlotViewLayoutPolicy _defaultLayoutPolicy = new _DefaultRankflowPlotViewLayoutPolicy();
        /// <summary>
        /// Assigns rectangles to the title, category, node and label views inside the given
        /// rectangle; with one category or none, nothing is laid out.
        /// </summary>
        public void _layoutRankflowPlotView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowPlotView rankflowPlotView)
        {
            var rankflowOption = ((IRankflowPlotDefinition)rankflowPlotView._getPlotDefinition())._getRankflowOption();
            var model = rankflowPlotView._getParallelPlotDataModel();
            var categories = model._getCategoryValues();
            var count = categories.Length;
            if (count <= 1)
            {
                return;
            }
            var seriesCount = model._getSeriesList()
                    .Length;
            var width = rankflowOption == null
                    ? (double? )null
                    : rankflowOption.width;
            var height = rankflowOption == null
                    ? (double? )null
                    : rankflowOption.height;
            // The measured maxima drive all sizes below; a missing measurement counts as 0.
            var titleSizes = rankflowPlotView._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));
            // Default node size used when nothing was measured and no option is set.
            var nodeSize = DrawingFactory.buildSize(85, 85);
            if (titleSizes._maxNodeSize != null || titleSizes._maxFlowTitleSize != null || titleSizes._maxCategoryTitleSize != null || width != null)
            {
                // The option width acts only as a lower bound here: width 60 with a 90 wide flow
                // title gives 90.
                nodeSize.width = TS.Math.max(titleSizes._maxNodeSize == null ? 0 : titleSizes._maxNodeSize.width, titleSizes._maxFlowTitleSize == null ? 0 : titleSizes._maxFlowTitleSize.width, titleSizes._maxCategoryTitleSize == null ? 0 : titleSizes._maxCategoryTitleSize.width, _Utility._toNonNullNumber(width, 0));
            }
            if (titleSizes._maxNodeSize != null || titleSizes._maxFlowTitleSize != null)
            {
                nodeSize.height = TS.Math.max(titleSizes._maxNodeSize == null ? 0 : titleSizes._maxNodeSize.height, titleSizes._maxFlowTitleSize == null ? 0 : titleSizes._maxFlowTitleSize.height);
            }
            if (height != null)
            {
                // An explicit option height overrides any measured height.
                nodeSize.height = (double)height;
            }
            // The head, left and right rank columns all take the node height, so each label lines
            // up with one row of nodes.
            var titleCategorySize = DrawingFactory.buildSize(titleSizes._maxHeadRankSize == null ? 0 : titleSizes._maxHeadRankSize.width, nodeSize.height);
            var titleLayoutSize = DrawingFactory.buildSize(titleSizes._maxLeftRankSize == null ? 0 : titleSizes._maxLeftRankSize.width, nodeSize.height);
            var titleSeriesSize = DrawingFactory.buildSize(titleSizes._maxRightRankSize == null ? 0 : titleSizes._maxRightRankSize.width, nodeSize.height);
            // The flow title column exists only if a flow title was measured; it then starts at
            // the node size and may be narrowed below.
            var titleFlowSize = titleSizes._maxFlowTitleSize == null ? DrawingFactory.buildSize(0, 0) : DrawingFactory.buildSize(nodeSize.width, nodeSize.height);
            // Only the first flow view is handled: _cancel is set once it has run, and the widths
            // it writes into the shared size objects are reused for every flow.
            rankflowPlotView._traverseRankflowFlowView<_TraverseContext>(new ITraverseCallbackWithContext<IRankflowFlowView, _TraverseContext>((flowView, traverseContext) => {
                var flowHeadRankView = flowView._getFlowHeadRankView();
                if (flowHeadRankView != null)
                {
                    // The head rank column's width is reset from its height and text options,
                    // replacing the measured width.
                    this.measureRankflowLabelView(titleCategorySize, flowHeadRankView._getTextOption(), true);
                }
                var flowTitleView = flowView._getFlowTitleView();
                if (flowTitleView != null)
                {
                    var textOption = flowTitleView._getTextOption();
                    var maxWidth = textOption == null ? (double? )null : textOption.maxWidth;
                    // Narrows the flow title column to the text option's maxWidth when that is
                    // smaller.
                    if (maxWidth != null && titleFlowSize.width > maxWidth)
                    {
                        titleFlowSize.width = (double)maxWidth;
                    }
                }
                var flowLeftRankView = flowView._getFlowLeftRankView();
                if (flowLeftRankView != null)
                {
                    this.measureRankflowLabelView(titleLayoutSize, flowLeftRankView._getTextOption(), false);
                }
                var flowRightRankView = flowView._getFlowRightRankView();
                if (flowRightRankView != null)
                {
                    this.measureRankflowLabelView(titleSeriesSize, flowRightRankView._getTextOption(), false);
                }
                traverseContext._cancel = true;
            }), new _TraverseContext());
            var titleHeight = titleSizes._titleSize == null ? 0 : titleSizes._titleSize.height;
            var titleCategoryHeight = titleSizes._maxCategoryTitleSize == null ? 0 : titleSizes._maxCategoryTitleSize.height;
            // The header row is as tall as the taller of the plot title and the category titles.
            var titleSize = DrawingFactory.buildSize(nodeSize.width, TS.Math.max(titleHeight, titleCategoryHeight));
            var titleFlowSizeOrigin = DrawingFactory.buildSize(titleSizes._titleSize == null ? 0 : titleSizes._titleSize.width, titleSize.height);
            if (titleSizes._maxHeadRankSize != null || titleSizes._maxFlowTitleSize != null)
            {
                // With a head rank or flow title, the top-left title box spans both of those
                // columns instead of the plot title's own width.
                titleFlowSizeOrigin.width = titleCategorySize.width + titleFlowSize.width;
            }
            var rowSpace = rankflowOption == null ? (double? )null : rankflowOption.rowSpace;
            var separationSpace = rankflowOption == null ? (double? )null : rankflowOption.separationSpace;
            var columnSpace = rankflowOption == null ? (double? )null : rankflowOption.columnSpace;
            // Without rowSpace, the free height is shared among seriesCount + 1 gaps: height 600,
            // header 40, node 85, four series gives (600 - 40 - 340) / 5 = 44.
            double rowSpaceComputed = rowSpace != null ? (double)rowSpace : (rectangle.height - titleSize.height - nodeSize.height * seriesCount) / (seriesCount + 1);
            double separationSpaceComputed = separationSpace != null ? (double)separationSpace : 41;
            // Small gap that sets the arrow width and the inset of a node below its rank anchor.
            double arrowLinearWidth = nodeSize.height / 24;
            double titleOffsetY = titleSize.height + rowSpaceComputed;
            // A computed row space also leaves a gap below the last row; an explicit one does not.
            double bottomOffset = rowSpace != null ? 0 : rowSpaceComputed;
            // Width kept on the right for the right rank labels plus their arrow, or 0 without
            // them.
            double layoutWidth = titleSeriesSize.width > 0 ? titleSeriesSize.width + arrowLinearWidth : 0;
            double rankLayoutWidth = 0;
            // Width kept on the left: the title/head column plus the separation, then the left
            // rank labels plus their arrow.
            if (titleFlowSizeOrigin.width > 0)
            {
                rankLayoutWidth += titleFlowSizeOrigin.width;
                rankLayoutWidth += separationSpaceComputed;
            }
            if (titleLayoutSize.width > 0)
            {
                rankLayoutWidth += titleLayoutSize.width + arrowLinearWidth;
            }
            // With columnSpace set, the plot grows to fit its content; otherwise it fills the
            // given rectangle.
            var flowWidth = columnSpace != null ? rankLayoutWidth + (double)columnSpace * (count - 1) + count * nodeSize.width + layoutWidth : rectangle.width;
            var flowHeight = rowSpace != null ? titleSize.height + seriesCount * (double)rowSpace + seriesCount * nodeSize.height : rectangle.height;
            // Area where the nodes sit, between the side label columns and below the header row.
            var flowRect = DrawingFactory.buildRectangle(rectangle.left + rankLayoutWidth, rectangle.top + titleOffsetY, flowWidth - rankLayoutWidth - layoutWidth, flowHeight - titleOffsetY - bottomOffset);
            // Without columnSpace, the leftover width is split evenly between adjacent columns.
            var columnSpaceComputed = columnSpace != null ? (double)columnSpace : count == 1 ? 0 : (flowRect.width - count * (double)nodeSize.width) / (count - 1);
            var titleView = rankflowPlotView._getRankflowTitleView();
            if (titleView != null)
            {
                var titleViewRect = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, titleFlowSizeOrigin.width, titleFlowSizeOrigin.height);
                titleView._layout(render, titleViewRect, context);
            }
            // Category titles start above the first node column and move right by one title width
            // plus the column space per title.
            var titleCategoryRect = DrawingFactory.buildRectangle(flowRect.left, rectangle.top, titleSize.width, titleSize.height);
            rankflowPlotView._traverseRankflowCategoryTitleView<_TraverseContext>(new ITraverseCallbackWithContext<IRankflowLabelView, _TraverseContext>((categoryView, traverseContext) => {
                categoryView._layout(render, titleCategoryRect, context);
                titleCategoryRect.left = titleCategoryRect.right + columnSpaceComputed;
                traverseContext._index = traverseContext._index + 1;
            }), new _TraverseContext());
            // Same band as the node area but full width, so flows and rank labels can reach the
            // side columns.
            var flowFormatRect = DrawingFactory.buildRectangle(rectangle.left, flowRect.top, flowWidth, flowRect.height);
            // Rank 1 is anchored at the band top plus nodeHeight / 24. With several series, the
            // last rank is anchored one node height above the band bottom plus the same amount. With one series or
            // none, the second anchor is one row further down, at scale 24.
            var variousOffsetY = seriesCount <= 1 ? new List<double>(){ flowFormatRect.top + nodeSize.height / 24, flowFormatRect.top + nodeSize.height / 24 + rowSpaceComputed + nodeSize.height } : new List<double>(){ flowFormatRect.top + nodeSize.height / 24, flowFormatRect.bottom - nodeSize.height + nodeSize.height / 24 };
            // The rank values that match the two pixel anchors above: 1 and seriesCount, or 1 and
            // 24 with one series or none.
            var bottomOffsetY = seriesCount <= 1 ? new List<double>(){ 1, 24 } : new List<double>(){ 1, (double)seriesCount };
            var nodeCallback = new ITraverseCallbackWithContext<IRankflowNodeView, ITraverseContext>((nodeView, nodeContext) => {
                var value = nodeView._getValue()._value();
                // A node with a null or NaN value gets no rectangle and is not laid out.
                var offsetY = this.ordinaryScaleToRealNumber(variousOffsetY, bottomOffsetY, value);
                if (offsetY != null)
                {
                    var categoryIndex = TS.ArrayExtension.indexOf<IParallelCategoryValueModel>(categories, nodeView._getCategoryValue());
                    // Column index picks the x offset: index 2 with node width 85 and column space
                    // 40 gives flowRect.left + 250.
                    var nodeLeft = flowRect.left + (nodeSize.width + columnSpaceComputed) * categoryIndex;
                    // Removes the inset added to each anchor, so rank 1 sits at the band top.
                    var nodeTop = (double)offsetY - nodeSize.height / 24;
                    nodeView._setRect(DrawingFactory.buildRectangle(nodeLeft, nodeTop, nodeSize.width, nodeSize.height));
                    nodeView._layout(render, context);
                }
            });
            rankflowPlotView._traverseRankflowFlowView<ITraverseContext>(new ITraverseCallbackWithContext<IRankflowFlowView, ITraverseContext>((flowView, traverseContext) => {
                // Nodes of the flow get their rectangles before the flow itself is laid out.
                flowView._traverseNodeView<ITraverseContext>(nodeCallback, null);
                flowView._layout(render, flowFormatRect, context);
                // Row top for this flow's labels; the _index of the traversal context counts flows
                // from 0.
                var top = flowFormatRect.top + (rowSpaceComputed + nodeSize.height) * traverseContext._index;
                var flowHeadRankView = flowView._getFlowHeadRankView();
                if (flowHeadRankView != null)
                {
                    var flowHeadRect = DrawingFactory.buildRectangle(flowFormatRect.left, top, titleCategorySize.width, titleCategorySize.height);
                    flowHeadRankView._layout(render, flowHeadRect, context);
                }
                var flowTitleView = flowView._getFlowTitleView();
                if (flowTitleView != null)
                {
                    var flowTitleRect = DrawingFactory.buildRectangle(flowFormatRect.left + titleCategorySize.width, top, titleFlowSize.width, titleFlowSize.height);
                    flowTitleView._layout(render, flowTitleRect, context);
                }
                var flowLeftRankView = flowView._getFlowLeftRankView();
                if (flowLeftRankView != null)
                {
                    // Left rank labels end just left of the node area, leaving room for the arrow.
                    var flowHeadRect = DrawingFactory.buildRectangle(flowRect.left - arrowLinearWidth - titleLayoutSize.width, top, titleLayoutSize.width, titleLayoutSize.height);
                    flowLeftRankView._layout(render, flowHeadRect, context);
                }
                var flowRightRankView = flowView._getFlowRightRankView();
                if (flowRightRankView != null)
                {
                    // Right rank labels sit against the right edge of the full-width band.
                    var flowTitleRect = DrawingFactory.buildRectangle(flowFormatRect.right - titleSeriesSize.width, top, titleSeriesSize.width, titleSeriesSize.height);
                    flowRightRankView._layout(render, flowTitleRect, context);
                }
                traverseContext._index = traverseContext._index + 1;
            }), new _TraverseContext());
        }
        /// <summary>
        /// Linear map from rank to pixel y through two (scale, offset) pairs. Four series, band 100
        /// to 500, node height 48: anchors are 102 and 454, so rank 3 gives (454 - 102) / 3 * 2 +
        /// 102 ≈ 336.7.
        /// </summary>
        private double? ordinaryScaleToRealNumber(List<double> offsets, List<double> relativeScales, double? scale)
        {
            if (scale == null || TS.Functions.isNaN(scale))
            {
                return null;
            }
            var end = TS.ArrayExtension.get<double>(relativeScales, 0);
            var begin = TS.ArrayExtension.get<double>(offsets, 0);
            var maxRelativeScale = TS.ArrayExtension.get<double>(relativeScales, 1);
            var maxOffset = TS.ArrayExtension.get<double>(offsets, 1);
            // Equal scales would make the slope divide by zero, so the result is the first offset
            // plus 1/24 of the span.
            if (maxRelativeScale == end)
            {
                return (maxOffset - begin) / 24 + begin;
            }
            else
            {
                return (maxOffset - begin) / (maxRelativeScale - end) * ((double)scale - end) + begin;
            }
        }
        /// <summary>
        /// Sets a label column's width from its height, not from the text: head columns (maxWidth
        /// true) take 24 times max(height, 85) unless the option width replaces it; other columns
        /// take max(height, 85). Both are then capped by the option's maxWidth.
        /// </summary>
        private void measureRankflowLabelView(ISize size, IRankflowPlotConfigTextOption option, bool maxWidth)
        {
            var width = option == null ? (double? )null : option.width;
            var maxOptionWidth = option == null ? (double? )null : option.maxWidth;
            if (maxWidth)
            {
                size.width = 24 * TS.Math.max(size.height, 85);
                if (width != null)
                {
                    size.width = (double)width;
                }
                if (maxOptionWidth != null && size.width > maxOptionWidth)
                {
                    size.width = (double)maxOptionWidth;
                }
            }
            else
            {
                size.width = TS.Math.max(size.height, 85);
                if (maxOptionWidth != null && size.width > maxOptionWidth)
                {
                    size.width = (double)maxOptionWidth;
                }
            }
        }
    }
}
