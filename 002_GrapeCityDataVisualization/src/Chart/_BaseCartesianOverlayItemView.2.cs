/*
 * Provides the shared base for one item in a cartesian overlay, tying it to its owning overlay
 * view and to one overlay group view. The constructor caches the owner's cartesian plot view as
 * the parent view, while the group view supplies the cartesian group the item belongs to.
 * Subclasses get a swapped-axes query and an exclusive-or helper for orientation logic.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseOverlayItemView<TOption, TDefinition, TOwnerView>, ICartesianOverlayItemView where TOption:class, IOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, ICartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianOverlayGroupView _overlayGroupView;
        protected IView _parentView;

        public _BaseCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView):base(overlayView)
        {
            this._overlayGroupView = overlayGroupView;
            // Cached once at construction, so _getParentView keeps returning this plot view even
            // if the owner later reports another one.
            this._parentView = overlayView._getCartesianPlotView();
            return;
        }

        protected bool _isSwapedAxes()
        {
            // Asked of the owner's plot view on every call rather than taken from the cached
            // _parentView.
            return this._owner._getCartesianPlotView()._getSwapAxes();
        }

        public override IView _getParentView()
        {
            return this._parentView;
        }

        /// <summary>
        /// True only when exactly one argument is true, e.g. (true, false) gives true and (true,
        /// true) gives false.
        /// </summary>
        protected bool _xor(bool a, bool b)
        {
            if(a == b)
            {
                return false;
            }
            return a || b;
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return this._overlayGroupView._getCartesianGroupView();
        }

        public override IOverlayView _getOverlayView()
        {
            return (IOverlayView)this._owner;
        }
    }
}
