/*
 * Base for an overlay view attached to a plot view and configured by a typed overlay definition.
 * It exposes the definition's option and display settings and builds a stable identity from the
 * owner's id plus a hash of the overlay type and the definition's position among the owner's
 * overlay definitions. Colors come from the owner's color iterator, with the plot area's iterator
 * as a fallback. Subclasses supply layout content, item views and data use.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayView<TOwnerView, TDefinition> : _BaseView<TOwnerView>, IOverlayView, IPlotAdditionView
        where TOwnerView : IPlotView
        where TDefinition : IOverlayDefinition
    {
        /// <summary>
        /// Built by _createDefaultStyle on first request and reused afterwards.
        /// </summary>
        private IStyle _defaultStyle;
        public IStyle _getDefaultStyle()
        {
            if(_defaultStyle == null)
            {
                _defaultStyle = _createDefaultStyle();
            }
            return _defaultStyle;
        }

        protected readonly TDefinition _definition;
        public _BaseOverlayView(TOwnerView owner, TDefinition definition) : base(owner)
        {
            _definition = definition;
        }

        protected string _createIdentityContent()
        {
            TDefinition definition = _definition;
            TOwnerView owner = _owner;
            // The position of this definition in the owner's list is appended to the option type
            // before hashing, so two overlays of the same type hash different inputs; the second
            // one, for instance, appends "1".
            string indexStr = owner._getDefinition()._overlayDefinitions().IndexOf(_getDefinition()).toString();

            var type = definition._getOverlayOption().type + indexStr;
            return _Utility._hashCode("overlayOption:" + type);
        }

        protected virtual IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStyle();
        }

        private IColorIterator _colorIterator()
        {
            // The plot view's own iterator wins; the plot area's iterator is used only when the
            // plot view has none.
            var iterator = _owner._colorIterator;
            if(iterator == null)
            {
                iterator = _owner._getLayoutView()._getPlotAreaView()._colorIterator;
            }
            return iterator;
        }

        /// <summary>
        /// Overlays report no hits at this level.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        public IOverlayDefinition _getOverlayDefinition()
        {
            return (IOverlayDefinition)_definition;
        }

        public IOverlayDefinition _getDefinition()
        {
            return (IOverlayDefinition)_definition;
        }

        public IColor _getColor()
        {
            return _colorIterator()._next(true);
        }

        public virtual void _initializeStyle()
        {
        }

        public IPlotView _getPlotView()
        {
            return (IPlotView)_owner;
        }

        public GrapeCity.DataVisualization.Options.OverlayDisplay _getOverlayDisplay()
        {
            TDefinition definition = _definition;
            return definition._getDisplay();
        }

        public void _layout(IRender render,IRenderContext context)
        {
            _layoutContent(render, context);
        }

        protected abstract void _layoutContent(IRender render, IRenderContext context);

        public abstract void _buildOverlayItemViews();

        private string _identityCache;

        public string _id()
        {
            if (_identityCache == null)
            {
                // Cached on first use, so reordering the owner's overlay definitions later does
                // not change this id.
                _identityCache = _owner._id() + _createIdentityContent();
            }
            return _identityCache;
        }

        public IOption option
        {
            get 
            {
                TDefinition definition = _definition;
                return definition._getOverlayOption();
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
                return _owner;
            }
        }

        public abstract void useData();

        /// <summary>
        /// Other names return null here rather than going on to the base implementation.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_BaseOverlayView" || name == "IOverlayView")
            {
                return this;
            }
            return null;
        }
    }
}
