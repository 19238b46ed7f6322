/*
 * Lays out, renders and hit-tests the list of layout views that belong to one point view. The
 * constructor loads each layout view with a data source built from the point's data slices. Layout
 * passes the same rectangle to every child in list order, sharing one fresh render context among
 * them. Rendering walks the children the same way with another fresh context. Hit testing tries
 * the children from last to first before falling back to the base class.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _PointLayoutListView
        : _BaseLayoutListView<IPointView, ILayoutListDefinition>,
        IPointLayoutListView {

        public _PointLayoutListView(IPointView ownerView, ILayoutListDefinition definition): base(ownerView, definition) {
            foreach (var layoutView in this._getLayoutViews()) {
                // The data source is built inside the loop, once per layout view, from the owner
                // point's slices. When the build returns null, that view is simply not loaded.
                var ds = ownerView._getDataSlices()._getDataSource()._getDataSourceDefinition()._buildDataSourceWithSlices(ownerView._getDataSlices());
                if (ds != null) {
                    layoutView._loadDataSource(ds);
                }
            }
        }

        public IPlotAreaView _plotAreaView() {
            return this._pointView()._getPlotView()._getLayoutView()._getPlotAreaView();
        }

        public IPointView _pointView() {
            return this._owner;
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            // A new context replaces the caller's. The children of this list share state only
            // among themselves during layout, not with the caller.
            IRenderContext innerContext = new _RenderContext();
            foreach (var layoutView in this._getLayoutViews()) {
                layoutView._layout(render, rectangle, innerContext);
            }
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            // Rendering gets its own fresh context rather than the one used during layout. The
            // children are drawn in list order without the rectangle argument.
            IRenderContext innerContext = new _RenderContext();
            foreach (var layoutView in this._getLayoutViews()) {
                layoutView._render(render, innerContext);
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            // Only a list on the current z level answers. On any other level this returns null
            // without consulting the base hit test.
            if (this._zLevel != currentZLevel) {
                return null;
            }
            IHitTestResult result = null;
            IRectangle rect = this._getRectangle();
            if (rect != null) {
                if (rect.contains(point)) {
                    // slice copies the list before reverse, so the children are tried from last to
                    // first. The last child is the one rendered last, and the first non-null hit
                    // is returned.
                    foreach (var layoutView in GrapeCity.DataVisualization.TypeScript.ArrayExtension.reverse<ILayoutView>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice<ILayoutView>(this._getLayoutViews()))) {
                        result = layoutView == null ? null : layoutView._hitTest(point, currentZLevel, prediction);
                        if (result != null) {
                            return result;
                        }
                    }
                }
            }
            // Reached when the list has no rectangle, the point lies outside it, or no child
            // reported a hit.
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IPlotAreaView _getPlotAreaView() {
            return this._owner._getPlotView()._getLayoutView()._getPlotAreaView();
        }

        public override string _id() {
            return this._owner._id();
        }
    }
}
