/*
 * Holds the layout views attached to one point view and drives them as a group. On construction
 * each child is loaded with a data source built from the owner point's data slices and the plot
 * definition's plugin collection. Layout and render then give every child the same bounds in list
 * order, each pass with a fresh render context. Hit testing walks the children from last to first
 * and falls back to the base test when none reports a hit.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointLayoutListView : _BaseLayoutListView<IPointView, ILayoutListDefinition>, IPointLayoutListView
    {
        public _PointLayoutListView(IPointView ownerView, ILayoutListDefinition definition)
            : base(ownerView, definition)
        {
            // The plugin collection comes from the owner's plot definition, so the owner must
            // already be attached to a plot view when this constructor runs.
            var pluginCollection = ownerView._getPlotView()._getDefinition()._pluginCollection;
            using(var enumerator = _getLayoutViews().GetEnumerator())
            {
                while(enumerator.MoveNext())
                {
                    var view = enumerator.Current;

                    // A source is built for each child from the owner's data slices; when the
                    // builders return null, that child is simply left without a data source.
                    var source = _BuildInDataSourceBuilderCollection._defaultBuildInDataSourceBuilders()._buildDataSourceWithSlices(ownerView._getDataSlices(), null, pluginCollection);
                    if (source != null)
                    {
                        view._loadDataSource(source);
                    }
                }
            }
        }

        public IPlotAreaView _plotAreaView()
        {
            return _pointView()._getPlotView()._getLayoutView()._getPlotAreaView();
        }

        public IPointView _pointView()
        {
            return _owner;
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Children receive a new _RenderContext instead of the incoming context, so they never
            // share the caller's context object during layout.
            var layoutContext = new _RenderContext();
            using (var enumerator = _getLayoutViews().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current._layout(render, rectangle, layoutContext);
                }
            }
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Rendering uses its own new context as well, separate from the one used during
            // layout.
            var layoutContext = new _RenderContext();
            using (var enumerator = _getLayoutViews().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current._render(render, layoutContext);
                }
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A view on a different z-level is never hit here, and the base test is skipped too.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult result = null;
            var rectangle = _getRectangle();
            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    // slice() copies the list before reverse(), so the stored order is left
                    // unchanged while the last child in the list is tested first.
                    using (var enumerator = _getLayoutViews().slice().reverse().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var layoutView = enumerator.Current;
                            // Null entries are skipped, and the first non-null child result is
                            // returned at once.
                            result = layoutView != null ? layoutView._hitTest(point, currentZLevel, prediction) : null;
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            // Reached when the rectangle is null, the point lies outside it, or no child reported
            // a hit.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IPlotAreaView _getPlotAreaView()
        {
            return _owner._getPlotView()._getLayoutView()._getPlotAreaView();
        }

        public override string _id()
        {
            return _owner._id();
        }
    }
}
