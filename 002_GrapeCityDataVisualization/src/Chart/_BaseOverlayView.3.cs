/*
 * Provides the shared base for an overlay attached to a plot view. It wraps an overlay definition
 * and reads option and display from it. The overlay also creates a default style once on demand
 * and hands out colors from a shared iterator. Its id combines the owning plot's id with a hash of
 * the overlay type and the overlay's position among the plot's overlay definitions, so the id
 * tracks that position.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayView<TOwnerView, TOption, TDefinition> : _BaseView<TOwnerView>,
        IOverlayView,
        IWithDefinition<TDefinition>,
        IWithOption<TOption>,
        IOverlayModel
        where TOwnerView : class, IPlotView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _BaseOverlayView(TOwnerView owner, TDefinition definition) : base(owner)
        {
            _definition = definition;
        }

        #region definition & option

        protected readonly TDefinition _definition;

        public TDefinition _getDefinition()
        {
            return _definition;
        }

        public TOption _getOption()
        {
            return _getDefinition()._getOption();
        }

        #endregion

        #region default style

        /// <summary>
        /// Cached after the first call to _getDefaultStyle, so _createDefaultStyle runs at most
        /// once per view.
        /// </summary>
        private IStyle _defaultStyle;
        public IStyle _getDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = _createDefaultStyle();
            }
            return _defaultStyle;
        }

        protected abstract IStyle _createDefaultStyle();

        #endregion

        #region identity

        private string _identityContent;
        protected string _createIdentityContent()
        {
            // Position of this overlay's definition in the plot definition's overlay list,
            // converted to text. For example, the third overlay contributes "2".
            var overlayIndex = GrapeCity.DataVisualization.TypeScript.Extensions.toString((object)_owner._getPlotDefinition()._overlayDefinitions().indexOf(_getOverlayDefinition()));
            var indexContent = _definition._getOverlayOption().type + overlayIndex;
            return _Utility._hashCode("_BaseOverlayView" + indexContent);
        }
        #endregion

        #region color
        /// <summary>
        /// Prefers the owning plot's color iterator and falls back to the plot area's when that one
        /// is null.
        /// </summary>
        private IColorIterator colorIterator()
        {
            var layout = _owner._getLayoutView()._getPlotAreaView();
            return _owner._colorIterator ?? layout._colorIterator;
        }
        #endregion

        #region hitTest
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
        #endregion

        public IOverlayDefinition _getOverlayDefinition()
        {
            return (IOverlayDefinition)_definition;
        }

        #region override
        protected abstract void _layoutContent(IRender render, IRenderContext context);
        #endregion

        #region methods

        /// <summary>
        /// Each call advances the shared iterator, so calling it twice for one element consumes two
        /// colors.
        /// </summary>
        public IColor _getColor()
        {
            return colorIterator()._next();
        }

        public virtual void _initializeStyle()
        {

        }

        public IPlotView _getPlotView()
        {
            return _owner;
        }

        public OverlayDisplay _getOverlayDisplay()
        {
            return _definition._getDisplay();
        }

        public void _layout(IRender render, IRenderContext context)
        {
            _layoutContent(render, context);
        }

        public abstract void _buildOverlayItemViews();

        #endregion

        #region implementation

        /// <summary>
        /// The owner's id is prefixed before caching, so the result is fixed after the first call
        /// even if the overlay list changes later.
        /// </summary>
        public string _id()
        {
            if (_identityContent == null)
            {
                _identityContent = _owner._id() + _createIdentityContent();
            }
            return _identityContent;
        }

        #endregion

        #region interface IModel

        public IOption option
        {
            get
            {
                return _definition._getOverlayOption();
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType._overlayView;
            }
        }

        public IViewModel parent
        {
            get
            {
                return (IViewModel)_owner;
            }
        }

        #endregion

        /// <summary>
        /// Answers only the identity and overlay queries and returns null for every other name
        /// without consulting the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == PluginQueryInterfaceEnvet._identity || name == PluginQueryInterfaceEnvet._overlay)
            {
                return this;
            }

            return null;
        }

        public abstract void useData();

    }
}
