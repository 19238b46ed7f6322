/*
 * Manages a cartesian overlay made of group views, one per cartesian group in the owning plot,
 * plus a list of item views. _buildOverlayItemViews walks the plot's groups and replaces the group
 * list. Layout, drawing and hit testing all work on the item list: layout and draw run in list
 * order inside a transform bracket, and hit testing runs in reverse so the item drawn last is
 * found first.
 */
using dq = GrapeCity.DataVisualization.ThunkCustom;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseOverlayView<TOwnerView, TOption, TDefinition>, ICartesianOverlayView where TOwnerView:class, ICartesianPlotView where TOption:class, IOverlayOption where TDefinition:class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Created once and never replaced, so every caller of _itemViews shares this same list
        /// instance.
        /// </summary>
        private readonly List<ICartesianOverlayItemView> _itemViewList;
        /// <summary>
        /// Replaced wholesale on each _buildOverlayItemViews call; callers holding an older list
        /// from _getGroupViews keep the stale one.
        /// </summary>
        private List<ICartesianOverlayGroupView> _groupViews;

        public _BaseCartesianOverlayView(TOwnerView ownerView, TDefinition definition):base(ownerView, definition)
        {
            this._itemViewList = new List<ICartesianOverlayItemView>();
            this._groupViews = new List<ICartesianOverlayGroupView>();
            return;
        }

        public List<ICartesianOverlayGroupView> _getGroupViews()
        {
            return this._groupViews;
        }

        public List<ICartesianOverlayItemView> _itemViews()
        {
            return this._itemViewList;
        }

        public override void _buildOverlayItemViews()
        {
            this._groupViews = this._createOverlayGroupViews();
        }

        protected List<ICartesianOverlayGroupView> _createOverlayGroupViews()
        {
            List<ICartesianOverlayGroupView> groupViews = new List<ICartesianOverlayGroupView>();
            // Visits every cartesian group of the plot; the context argument is null here.
            this._getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>((cartesianGroupView, traverseContext) => {
                ICartesianOverlayGroupView overlayGroupView = this._createOverlayGroupView(cartesianGroupView);
                // Null results are skipped, so only created group views end up in the list.
                if(overlayGroupView != null)
                {
                    groupViews.push(new ICartesianOverlayGroupView[] {overlayGroupView});
                }
                return;
            }, null);
            return groupViews;
        }

        protected ICartesianOverlayGroupView _createOverlayGroupView(ICartesianGroupView cartesianGroupView)
        {
            return new _CartesianOverlayGroupView(this, cartesianGroupView);
        }

        protected override IStyle _createDefaultStyle()
        {
            // Default text style built from two values returned by dq.j.
            return _StyleUtility._buildTextStyle(null, null, dq.j("", 57999), dq.j("", 60425));
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The transform bracket keeps the style changes below from leaking into later
            // rendering once restoreTransform runs.
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());
            // Text style is cleared after the defaults are applied, so each item lays out from
            // that cleared text state.
            _StyleUtility._clearTextStyle(render);
            this._itemViews().ForEach(o => {
                o._layout(render, context);
                return;
            });
            render.restoreTransform();
            return;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());
            // Drawing clears all style, not only text style as layout does, before items render.
            _StyleUtility._clearAllStyle(render);
            this._itemViews().ForEach(o => {
                o._render(render, context);
                return;
            });
            render.restoreTransform();
            return;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only answers at this overlay's own z level; any other level returns null without
            // checking items.
            if(this._zLevel != currentZLevel) return null;
            List<ICartesianOverlayItemView> itemViews = this._itemViews();
            // Walks from the last item back because items are drawn in list order, so later items
            // lie on top and must win the hit.
            for(int i = itemViews.Count - 1; i >= 0; i -= 1)
            {
                IHitTestResult currentResult = itemViews.get(i)._hitTest(point, currentZLevel, prediction);
                if(currentResult != null) return currentResult;
            }
            return null;
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            return (ICartesianPlotView)this._owner;
        }
    }
}
