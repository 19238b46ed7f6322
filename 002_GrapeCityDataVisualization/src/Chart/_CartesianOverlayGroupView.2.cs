/*
 * Pairs a Cartesian overlay view, which is its owner, with one Cartesian group view so that
 * overlay items can reach the group they belong to. Layout is forwarded to a protected content
 * hook. The parent reported to the view-model tree is the owning overlay view, and the element
 * type is always overlay.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayGroupView : _BaseView<ICartesianOverlayView>, ICartesianOverlayGroupView, IView, IQueryInterface
    {
        /// <summary>
        /// Set once in the constructor and handed out unchanged by _getCartesianGroupView.
        /// </summary>
        private readonly ICartesianGroupView _cartesianGroupView1;

        public _CartesianOverlayGroupView(ICartesianOverlayView overlayView, ICartesianGroupView groupView) : base(overlayView)
        {
            _cartesianGroupView1 = groupView;
        }

        /// <summary>
        /// Public entry point; the arguments pass to _layoutContent as given.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return _cartesianGroupView1;
        }

        /// <summary>
        /// The owner passed to the base constructor, i.e. the overlay view.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                return _owner;
            }
        }

        public GrapeCity.DataVisualization.Options.ElementType type
        {
            get
            {
                return GrapeCity.DataVisualization.Options.ElementType.overlay;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
