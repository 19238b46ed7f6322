/*
 * Overlay group view that pairs its owning overlay view with one cartesian group view of the plot.
 * It adds nothing itself: layout does nothing, and hit testing and queryInterface return null. It
 * reports the overlay view as its parent and Overlay as its element type.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayGroupView : _BaseView<ICartesianOverlayView>, ICartesianOverlayGroupView
    {
        private readonly ICartesianGroupView _cartesianGroupView;

        public _CartesianOverlayGroupView(
            ICartesianOverlayView overlayView,
            ICartesianGroupView groupView
        ) : base(overlayView)
        {
            // Kept only to be handed back by _getCartesianGroupView.
            _cartesianGroupView = groupView;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return _cartesianGroupView;
        }

        public IHitTestResult _hitTest(
            IPoint point,
            int currentZLevel,
            IPrediction<IHitTestResult> prediction
        )
        {
            // Returns null for every point and level, so hits on the overlay come only from its
            // item views.
            return null;
        }

        public IViewModel parent { get { return _owner; } }

        public ElementType type { get { return ElementType.Overlay; } }

        public override IQueryInterface queryInterface(
            string name
        )
        {
            return null;
        }
    }
}
