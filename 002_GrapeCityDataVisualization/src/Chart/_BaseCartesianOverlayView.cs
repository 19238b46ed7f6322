/*
 * Base for overlay views drawn over a cartesian plot view. Building the overlay walks the owning
 * plot's cartesian group views and wraps each one in an overlay group view. Layout, drawing and
 * hit testing all work over the item view list returned by _itemViews. Layout and drawing each run
 * inside a begin/restore transform pair, after resetting the render style and applying the default
 * style.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
#pragma warning disable CS0676, CS0252

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianOverlayView<
        TOwnerView,
        TOption,
        TDefinition
        > : _BaseOverlayView<
            TOwnerView,
            TOption,
            TDefinition
        >, ICartesianOverlayView
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Item views that layout, drawing and hit testing iterate; the field is readonly, so its
        /// contents change only through the list _itemViews returns.
        /// </summary>
        private readonly List<ICartesianOverlayItemView> _overlayItemViews;
        /// <summary>
        /// Replaced with a new list on each _buildOverlayItemViews call rather than cleared, so a
        /// list obtained earlier from _getGroupViews keeps the old group views.
        /// </summary>
        private List<ICartesianOverlayGroupView> _groupViews;

        public _BaseCartesianOverlayView(
            TOwnerView ownerView,
            TDefinition definition
        ) : base(ownerView, definition)
        {
            _overlayItemViews = new List<ICartesianOverlayItemView>();
            _groupViews = new List<ICartesianOverlayGroupView>();
        }

        public List<ICartesianOverlayGroupView> _getGroupViews()
        {
            return _groupViews;
        }

        public List<ICartesianOverlayItemView> _itemViews()
        {
            return _overlayItemViews;
        }

        public override void _buildOverlayItemViews()
        {
            _groupViews = _createOverlayGroupViews();
        }

        protected List<ICartesianOverlayGroupView> _createOverlayGroupViews()
        {
            var groupViews = new List<ICartesianOverlayGroupView>();

            // The traversal passes no context (the trailing null); the callback skips a null group
            // view, though _createOverlayGroupView always returns a new one.
            _getCartesianPlotView()._traverseCartesianGroupView<ITraverseContext>(
                (
                    (groupView, _context) =>
                    {
                        var overlayGroupView = _createOverlayGroupView(groupView);
                        if (overlayGroupView != null)
                        {
                            groupViews.push(overlayGroupView);
                        }
                    }
                ),
                null
                );

            return groupViews;
        }

        protected ICartesianOverlayGroupView _createOverlayGroupView(
            ICartesianGroupView cartesianGroupView
        )
        {
            return new _CartesianOverlayGroupView(this, cartesianGroupView);
        }

        protected override IStyle _createDefaultStyle()
        {
            return
                _StyleUtility._buildTextStyle(
                    null, null, "black", "black");
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // Layout clears only the text style, while drawing clears all style; both then apply
            // the same default style.
            _StyleUtility._clearTextStyle(render);

            _StyleUtility._applyAllStyle(
                render, _getDefaultStyle());

            foreach (var item in _itemViews())
            {
                item._layout(render, context);
            }

            render.restoreTransform();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            _StyleUtility._clearAllStyle(render);

            _StyleUtility._applyAllStyle(
                render, _getDefaultStyle());

            foreach (var item in _itemViews())
            {
                item._render(render, context);
            }

            render.restoreTransform();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only the z level this overlay sits on takes part; any other level returns null
            // without visiting any item.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var itemViews = _itemViews();
            // Walks backwards so the item drawn last is tested first: for three items it tries
            // index 2, then 1, then 0, and returns the first non-null result.
            for (var i = itemViews.Count - 1; i >= 0; i--)
            {
                var hitResult = itemViews.get(i)._hitTest(point, currentZLevel, prediction);
                if (hitResult != null)
                {
                    return hitResult;
                }
            }

            return null;
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            // TOwnerView is constrained to ICartesianPlotView, so this cast matches the type of
            // the owner given to the constructor.
            return (ICartesianPlotView)_owner;
        }
    }
}
