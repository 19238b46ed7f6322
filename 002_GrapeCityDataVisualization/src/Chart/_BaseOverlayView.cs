/*
 * Provides the shared base for an overlay attached to a plot view. It keeps the overlay
 * definition, reaches the option through it, and answers model queries with itself. Colors come
 * from the plot view's color iterator, or from the plot area's when the plot view has none. The
 * default style, identity string and id are built on first use and cached. Subclasses supply the
 * default style, item views, data use and content layout.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayView<TOwnerView, TOption, TDefinition> : _BaseView<TOwnerView>, IView, IQueryInterface, IOverlayView,
        IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IWithDefinition<TDefinition>,
        IWithOption<TOption>, IOverlayModel
        where TOwnerView : class, IPlotView
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// 创建默认样式
        /// </summary>
        protected abstract IStyle _createDefaultStyle();

        private string _identityContent;

        protected readonly TDefinition _definition;

        /// <summary>
        /// Holds the result of _createDefaultStyle; it is created once per view and then reused.
        /// </summary>
        private IStyle _defaultStyle;

        public _BaseOverlayView(TOwnerView owner, TDefinition definition) : base(owner)
        {
            _definition = definition;
        }

        public TDefinition _getDefinition()
        {
            return _definition;
        }

        public TOption _getOption()
        {
            return _getDefinition()._getOption();
        }

        public IStyle _getDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = _createDefaultStyle();
            }

            return _defaultStyle;
        }

        /// <summary>
        /// Identity is the overlay option type followed by this definition's position in the plot
        /// definition's overlay list, hashed with an overlay prefix. Example: the overlay at
        /// position 2 gives its type plus "2" before hashing, so two overlays of the same type in
        /// one plot differ by index.
        /// </summary>
        protected string _createIdentityContent()
        {
            string index = _owner._getPlotDefinition()._overlayDefinitions().indexOf(_getOverlayDefinition()).toString();

            var identifier = _definition._getOverlayOption().type + index;

            return _Utility._hashCode("overlay:" + identifier);
        }

        private IColorIterator _getColorIterator()
        {
            var plotAreaView = _owner._getLayoutView()._getPlotAreaView();

            var colorIterator = _owner._colorIterator;

            // Falls back to the plot area's iterator when the plot view has none of its own.
            if (colorIterator == null)
            {
                colorIterator = plotAreaView._colorIterator;
            }

            return colorIterator;
        }

        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        public IOverlayDefinition _getOverlayDefinition()
        {
            return (IOverlayDefinition)_definition;
        }

        public IColor _getColor()
        {
            // Asks the chosen iterator for its next color on every call rather than caching a
            // color.
            return _getColorIterator()._next(true);
        }

        public abstract void _buildOverlayItemViews();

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

        protected abstract void _layoutContent(IRender render, IRenderContext context);

        public string _id()
        {
            if (_identityContent==null)
            {
                // Prefixing the owner's id keeps overlay ids distinct across plot views even when
                // type and index match.
                _identityContent = _owner._id() + _createIdentityContent();
            }

            return _identityContent;
        }

        public abstract void useData();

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
                return ElementType.Overlay;
            }
        }

        public IViewModel parent
        {
            get
            {
                return (IViewModel)_owner;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers three names with itself and returns null for any other name, without
            // consulting the base view.
            if (name == nameof(IViewModel) || name == nameof(IModel) || name == "_overlayModel")
            {
                return this;
            }

            return null;
        }
    }
}
