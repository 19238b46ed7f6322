/*
 * Lays out, draws and hit-tests an overlay on a cartesian plot view. Building the overlay walks
 * each cartesian group view of the owning plot and keeps one overlay group view per group,
 * replacing the previous group list. Layout and drawing each wrap the item views in a
 * begin/restore transform pair, with the default style applied first. Hit testing consults the
 * item views only when the requested z-level matches this view's own.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianOverlayView<TOwnerView,TDefinition> : _BaseOverlayView<TOwnerView,TDefinition>, ICartesianOverlayView where TOwnerView: ICartesianPlotView where TDefinition: IOverlayDefinition
    {
        private readonly List<ICartesianOverlayItemView> _cartesianOverlayViews;
        /// <summary>
        /// Starts as an empty list, so _getGroupViews returns a list rather than null even before
        /// _buildOverlayItemViews has run.
        /// </summary>
        private List<ICartesianOverlayGroupView> _cartesianOverlayGroups = new List<ICartesianOverlayGroupView>() { };
        public _CartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
            _cartesianOverlayViews = new List<ICartesianOverlayItemView>();
        }
        public List<ICartesianOverlayGroupView> _getGroupViews()
        {
            return this._cartesianOverlayGroups;
        }

        public List<ICartesianOverlayItemView> _itemViews()
        {
            return _cartesianOverlayViews;
        }

        public override void _buildOverlayItemViews()
        {
            var cartesianOverlayGroups = _createOverlayGroupViews();
            // The field is replaced instead of appended to, so rebuilding does not accumulate
            // groups from earlier builds.
            this._cartesianOverlayGroups = cartesianOverlayGroups;
        }

        protected List<ICartesianOverlayGroupView> _createOverlayGroupViews()
        {
            var cartesianOverlayGroups = new List<ICartesianOverlayGroupView>();

            // No traversal context is passed, and the callback uses only the group view.
            _getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>((cartesianGroupView, context) =>
            {
                var overlayGroupView = _createOverlayGroupView(cartesianGroupView);
                // Null results are skipped rather than stored in the list.
                if (overlayGroupView != null)
                    cartesianOverlayGroups.push(overlayGroupView);
            }, null);

            return cartesianOverlayGroups;
        }

        protected ICartesianOverlayGroupView _createOverlayGroupView(ICartesianGroupView cartesianGroupView)
        {
            return new _CartesianOverlayGroupView(this, cartesianGroupView);
        }

        protected override IStyle _createDefaultStyle()
        {
            var style=base._createDefaultStyle();
            // The style holds font size as a string value.
            style.fontSize = "14.3";
            style.textFill = _Colors.grayButtonText;
            return style;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            render.beginTransform();
            
            // Layout clears only text style, whereas drawing clears all style before applying the
            // defaults.
            _StyleUtility._clearTextStyle(render);
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());
            foreach (var itemView in this._itemViews())
            {
                itemView._layout(render, context);
            }

            render.restoreTransform();
        }


        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // Clearing first keeps render settings from earlier drawing from carrying into the
            // overlay items.
            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, this._getDefaultStyle());

            foreach (var itemView in this._itemViews())
            {
                itemView._render(render, context);
            }

            render.restoreTransform();

        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // On a z-level mismatch this returns null at once, without testing any item.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var overlayItemViews = this._itemViews();
            // The walk runs from last to first, so the item drawn last by _drawView is tested
            // first, and the first non-null result wins.
            for (var i = overlayItemViews.Count - 1; i >= 0; i--)
            {
                var itemView = overlayItemViews.get(i);
                var result = itemView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            // This is an explicit cast of the base class's owner reference, so it throws if the
            // owner is not an ICartesianPlotView.
            return (ICartesianPlotView) this._owner;
        }
    }
}
