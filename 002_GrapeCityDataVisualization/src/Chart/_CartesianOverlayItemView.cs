/*
 * Common base for item views drawn on a Cartesian overlay. It keeps the overlay group view to
 * reach the Cartesian group view, and records the overlay's Cartesian plot view as its parent.
 * Axis orientation questions are answered by that plot view as well.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianOverlayItemView<TOverlayView> : _BaseOverlayItemView<TOverlayView>, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel where TOverlayView : ICartesianOverlayView
    {
        protected readonly ICartesianOverlayGroupView _overlayGroupView;

        protected IView ___parentView;

        public _CartesianOverlayItemView(TOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView)
        {
            _overlayGroupView = overlayGroupView;
            // Captured once at construction, so _getParentView returns the plot view rather than
            // the overlay view itself.
            ___parentView = overlayView._getCartesianPlotView();
        }

        /// <summary>
        /// Asks the owning overlay's plot view on every call instead of caching the answer.
        /// </summary>
        protected bool _isSwapedAxes()
        {
            return _owner._getCartesianPlotView()._isSwapedAxes();
        }

        public override IView _getParentView()
        {
            return ___parentView;
        }

        /// <summary>
        /// Exclusive or: true when exactly one argument is true; e.g. (true, false) gives true,
        /// (true, true) and (false, false) give false.
        /// </summary>
        protected bool _xor(bool a, bool b)
        {
            if (a == b)
                return false;
            return a || b;
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return _overlayGroupView._getCartesianGroupView();
        }

        /// <summary>
        /// Exposes the owner through the general overlay interface by casting it.
        /// </summary>
        public override IOverlayView _getOverlayView()
        {
            return (IOverlayView)_owner;
        }
    }
}
