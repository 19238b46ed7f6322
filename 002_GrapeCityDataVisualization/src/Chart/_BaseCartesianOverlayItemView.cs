using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseOverlayItemView<TOption, TDefinition, TOwnerView>, ICartesianOverlayItemView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, ICartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianOverlayGroupView _overlayGroupView;
        protected IView _parentView;

        /// <summary>
        ///     Initizlize a <code>CartesianOverlayItemView</code> instance with given view's parameters.
        /// </summary>
        public _BaseCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView)
        {

            _overlayGroupView = overlayGroupView;
            _parentView = overlayView._getCartesianPlotView();
        }

        /// <summary>
        ///     Indicates whether the xAxis and yAxis exchanged.
        /// </summary>
        protected bool _isSwapedAxes()
        {
            return _owner._getCartesianPlotView()._getSwapAxes();
        }

        /// <summary>
        ///   Override <code>_getParentView</code>. Returns the parent of the type <code>IView</code>.
        /// </summary>
        public override IView _getParentView()
        {
            return _parentView;
        }

        /// <summary>
        ///     Implements the logical operator XOR.
        /// </summary>
        protected bool _xor(bool a, bool b)
        {
            if (a == b)
            {
                return false;
            }
            return a || b;
        }

        /// <summary>
        ///     Returns the cartesian group view.
        /// </summary>
        public ICartesianGroupView _getCartesianGroupView()
        {
            return _overlayGroupView._getCartesianGroupView();
        }

        public override IOverlayView _getOverlayView()
        {
            return _owner;
        }
    }
}
