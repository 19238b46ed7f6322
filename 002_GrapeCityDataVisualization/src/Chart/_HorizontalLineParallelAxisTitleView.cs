/*
 * Places and aligns the title of a horizontal line parallel axis. Layout gathers the parallel axis
 * views of the coordinate system, then places the title's row differently for the first or last
 * axis than for the others. Alignment follows the configured title position, and clipping to the
 * bounds applies only when the measured text is much larger than the title rectangle.
 */
using ds = dp;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalLineParallelAxisTitleView : _BaseLineParallelAxisTitleView
    {
        public _HorizontalLineParallelAxisTitleView(ILineParallelAxisView axisView) : base(axisView)
        {
        }

        protected override GrapeCity.DataVisualization.Options.HAlign _hAlign()
        {
            IParallelCoordinateSystemDefinition parallelCoordinateSystemDefinition = (IParallelCoordinateSystemDefinition)this._owner._getCoordinateSystemView()._getCoordinateSystemDefinition();
            // A missing parallel axis option counts as Start, which aligns right; any other title
            // position aligns left.
            if (((parallelCoordinateSystemDefinition._getParallelAxisOption() == null ? 0 : 1) != 0 ? parallelCoordinateSystemDefinition._getParallelAxisOption().titlePosition : GrapeCity.DataVisualization.Options.TitlePosition.Start) != GrapeCity.DataVisualization.Options.TitlePosition.Start)
            {
                return GrapeCity.DataVisualization.Options.HAlign.Left;
            }
            return GrapeCity.DataVisualization.Options.HAlign.Right;
        }

        protected override IRegion _getClipping()
        {
            IRectangle rectangle = this._rectangle();
            ISize size = base._textView()._getMeasureInfo()._size;
            // Clips to the title rectangle only when the text exceeds it by more than ds.d(61) in
            // width or height; otherwise the base clipping is used.
            if (size.width - rectangle.width > ds.d(61) || size.height - rectangle.height > ds.d(61))
            {
                return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(new double?(rectangle.left), new double?(rectangle.top), new double?(rectangle.width), new double?(rectangle.height));
            }
            return base._getClipping();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            AxisViewCollector collector = new AxisViewCollector();
            // Height comes from the cached measurement with suggested size, so that measurement
            // must exist before layout.
            double height = _cachedMetricsResultWithSuggestedSize._size.height;
            collector.axisView = this._axisView();
            collector.axisViews = new List<IParallelAxisView>();
            ICoordinateSystemView coordinateSystemView = collector.axisView._getCoordinateSystemView();
            // Traversal runs only for a parallel coordinate system; otherwise the list stays
            // empty.
            if (coordinateSystemView is IParallelCoordinateSystemView)
            {
                ((IWithAxisViewTraversal)(IParallelCoordinateSystemView)coordinateSystemView)._traverseAxisView<ITraverseContext>(new ITraverseCallbackWithContext<IAxisView, ITraverseContext>(collector.collect), null);
            }

            double top;
            // The first and last axes get their title placed from the axis's own top, while the
            // others are placed inside the given rectangle.
            if ((object)collector.axisView == (object)GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(collector.axisViews, ds.a(0))
                || (object)collector.axisView == (object)GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(collector.axisViews, collector.axisViews.Count - ds.a(1)))
            {
                top = collector.axisView._rectangle().top - height / ds.d(24);
                // Pulls the title up so its bottom fits. For example, with bottom 100, height 30
                // and top 80, the overflow is 10 and top becomes 70.
                if (top + height > rectangle.bottom)
                {
                    top -= top + height - rectangle.bottom;
                }
                // Applied after the bottom fix, so when the title is taller than the rectangle,
                // its top edge wins.
                if (top < rectangle.top)
                {
                    top = rectangle.top;
                }
            }
            else
            {
                top = rectangle.top + (rectangle.height - height) / ds.d(24);
            }

            // Keeps the full width and left edge and changes only the vertical placement and
            // height.
            base._layoutContent(render, DrawingFactory.buildRectangle(rectangle.left, top, rectangle.width, height), context);
        }

        private sealed class AxisViewCollector
        {
            public IAxisView axisView;
            public List<IParallelAxisView> axisViews;

            /// <summary>
            /// Appends each visited axis as IParallelAxisView (null when it is not one), provided
            /// the stored axisView is a parallel axis view.
            /// </summary>
            internal void collect(IAxisView axis, ITraverseContext context)
            {
                if (axisView is IParallelAxisView)
                {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(axisViews, new IParallelAxisView[]
                    {
                        axis as IParallelAxisView
                    });
                }
            }
        }
    }
}
