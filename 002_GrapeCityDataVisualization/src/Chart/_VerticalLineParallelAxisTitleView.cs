/*
 * Positions and clips the title of a vertical parallel axis. Vertical alignment comes from the
 * coordinate system's parallel axis option. Horizontal placement depends on whether the axis is
 * first or last among the traversed axes. The first and last axes get a title centred on the
 * axis's left edge and then pulled back inside the layout rectangle. Middle axes get a title
 * centred in the rectangle. Layout uses the width cached from an earlier measure, not the width of
 * the rectangle it is given.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalLineParallelAxisTitleView : _BaseLineParallelAxisTitleView
    {
        public _VerticalLineParallelAxisTitleView(ILineParallelAxisView axisView) : base(axisView)
        {
        }
        /// <summary>
        /// Alignment is the reverse of the option, Top if titlePosition is anything but Start and
        /// Bottom if it is Start; an unset option counts as Start.
        /// </summary>
        protected override VAlign _vAlign()
        {
            // The explicit cast throws if the coordinate system definition is not an
            // IParallelCoordinateSystemDefinition.
            var oDefinition = (IParallelCoordinateSystemDefinition)_axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            return (oDefinition._getParallelAxisOption()?.titlePosition ?? TitlePosition.Start) != TitlePosition.Start ? VAlign.Top : VAlign.Bottom;
        }
        protected override IRegion _getClipping()
        {
            var rect = _rectangle();
            var size = _textView()._getMeasureInfo()._size;
            // Text wider than its rectangle by more than _titelOverLimited is clipped to that
            // rectangle; if the width is within limit, the same test is applied to height, and
            // only when both pass does the base clipping apply.
            if (size.width - rect.width > _OuterChartElementConstants._titelOverLimited)
            {
                return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            }
            if(size.height - rect.height > _OuterChartElementConstants._titelOverLimited)
            {
                return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            }
            return base._getClipping();
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var axisView = _axisView();
            double left;
            // Width is taken from the cached result of measuring with the suggested size, so a
            // measure must have run before layout.
            var size = _cachedMetricsResultWithSuggestedSize._size;
            var width = size.width;
            //非横向标题
            var xyCoordinatesView = axisView._getCoordinateSystemView();
            // Collects the coordinate system's axis views in traversal order, so that the first
            // and last entries identify the end axes.
            List<IParallelAxisView> axisViewList = new List<IParallelAxisView>();
            if (xyCoordinatesView is IParallelCoordinateSystemView coordinatesView)
                coordinatesView._traverseAxisView<ITraverseContext>(
                    (IAxisView a, ITraverseContext b) =>
                    {
                        if (axisView is IParallelAxisView)
                            axisViewList.push(a as IParallelAxisView);
                    },
                    null
                );
            // End axis example: an axis left of 10 and a title width of 80 give -30, which is
            // clamped to a rectangle left of 0; an axis left of 500 gives 460, and with a
            // rectangle right of 520 that is shifted to 440.
            if (axisView == axisViewList.get(0) || axisView == axisViewList.get(axisViewList.Count - 1))//首尾轴
            {
                left = axisView._rectangle().left - width / 2;
                if (left + width > rectangle.right)
                    left -= left + width - rectangle.right;
                if (left < rectangle.left)
                    left = rectangle.left;
            }
            else
			{
                // Middle axis example: a rectangle left of 100 and width of 200, with a title 80
                // wide, gives a left of 160.
                left = rectangle.left + (rectangle.width - width) / 2;
            }
            // Only the left and width change; the top and height of the given rectangle are kept.
            base._layoutContent(render, DrawingFactory.buildRectangle(left, rectangle.top, width, rectangle.height), context);
        }
    }
}
