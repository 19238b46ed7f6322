/*
 * Provides the shared base for a single item drawn inside an overlay. It reads its definition and
 * option from the owning overlay view and keeps its own lazily created style option, hover flag
 * and cached id. A model proxy exists only after it is requested through queryInterface, and
 * initialize drops it again. Conditional formatting rules write into the item through dotted
 * property paths, which are routed either to hover or into the internal style object.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseView<TOwnerView>, IOverlayItemView, IOverlayItemModel
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _BaseOverlayItemView(TOwnerView overlayView) : base(overlayView)
        {

        }

        #region definition & option

        public TDefinition _getDefinition()
        {
            return _owner._getDefinition();
        }

        protected TOption _getOption()
        {
            return _owner._getOption();
        }

        /// <summary>
        /// Creates the style option on first read, so after any access the style property below
        /// stops returning null.
        /// </summary>
        public IStyleOption _internalStyle
        {
            get
            {
                if (_internalStyleOptionModel == null)
                {
                    _internalStyleOptionModel = new _StyleOption();
                }

                return _internalStyleOptionModel;
            }
        }

        #endregion

        #region identity

        private string _identityContent;
        /// <summary>
        /// Default identity is the hash of an empty string, so every item that does not override
        /// this shares the same id.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        /// <summary>
        /// The content is computed once and cached, so an override of _createIdentityContent is
        /// consulted only on the first call.
        /// </summary>
        public string _id()
        {
            if (_identityContent == null)
            {
                _identityContent = _createIdentityContent();
            }
            return _identityContent;
        }

        #endregion

        #region hover

        private bool _hover;
        public bool _isHover()
        {
            return _hover;
        }

        public void _updateHover(bool value)
        {
            if (_hover != value)
            {
                _hover = value;
            }
        }

        #endregion

        #region override

        public abstract IView _getParentView();

        protected abstract void _layoutContent(IRender render, IRenderContext context);

        public abstract IOverlayView _getOverlayView();

        #endregion 

        #region model & proxy

        private _ModelProxy _modelProxy;
        private IIdentifierProxy _identifierProxy_stash;

        /// <summary>
        /// The identifier proxy is built on first use and then reused for the life of the item.
        /// </summary>
        protected IIdentifierProxy _identifierProxy()
        {
            if (_identifierProxy_stash == null)
            {
                _identifierProxy_stash = new _OverlayItemIdentifierProxy(this);
            }
            return _identifierProxy_stash;
        }

        /// <summary>
        /// Returns null until queryInterface has been asked for IModelProxy, and again after
        /// initialize.
        /// </summary>
        protected _ModelProxy _proxy()
        {
            return _modelProxy;
        }

        /// <summary>
        /// Falls back to instead when there is no proxy or the entry is missing. If the entry
        /// exists but holds null, deepInstead true returns that null, while false returns instead.
        /// </summary>
        protected object _innerProperty(string path, object instead = null, bool deepInstead = false)
        {
            if (_modelProxy != null)
            {
                var value = _modelProxy.get(path, true);
            
                if (value != null && (deepInstead || value.value != null))
                {
                    return value.value;
                }
            }

            return instead;
        }

        #endregion

        #region methods

        public virtual void _layout(IRender render, IRenderContext context)
        {
            _layoutContent(render, context);
        }

        public virtual void _initializeStyle()
        {

        }

        /// <summary>
        /// Clears the proxy so the next IModelProxy query builds a fresh one.
        /// </summary>
        public virtual void initialize()
        {
            _modelProxy = null;
        }

        protected IStyleOption _internalStyleOptionModel;

        #endregion

        #region conditionalForamttingRule

        public virtual void _runConditionalFormatRules()
        {
            var formatRuleRunner = new _OverlayItemConditionalFormattingRuleRunner();
            formatRuleRunner._apply(this);
        }

        #endregion conditionalForamttingRule

        #region overlay

        public virtual bool _hasLegend()
        {
            return false;
        }

        #endregion

        public IOverlayItemModel _toOverlayItemModel()
        {
            return this;
        }

        public bool hover
        {
            get
            {
                return _isHover();
            }
            set
            {
                _updateHover(value);
            }
        }

        /// <summary>
        /// Builds a new style object on every read and applies the internal style option to it. It
        /// returns null while the internal style option has never been created.
        /// </summary>
        public IStyle style
        {
            get
            {
                if (_internalStyleOptionModel == null)
                {
                    return null;
                }
                
                var style = _StyleUtility._buildStyle(null, null, null);
                _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
                
                return style;
            }
        }

        public IOverlayModel overlay
        {
            get
            {
                return _OverlayViewModelUtility._toOverlayModel((IViewModel)_owner);
            }
        }

        public IViewModel parent
        {
            get
            {
                var parentView = _getParentView();
                if (parentView is IViewModel)
                {
                    return parentView as IViewModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Only the IModelProxy branch creates state. All other names apply to this item or go to
        /// the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case nameof(IViewModel):
                    return this;

                case nameof(IModelProxy):
                    if (_modelProxy == null)
                    {
                        _modelProxy = new _ModelProxy(this);
                    }
                    return _modelProxy;
            }
            
            return base.queryInterface(name);
        }

        public virtual ElementType type
        {
            get
            {
                return ElementType.OverlayItem;
            }
        }

        #region conditionalFormattingRule
                
        #region utilities
        
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public void _afterApplyConditionFormattingRules()
        {

        }

        /// <summary>
        /// The path is split into segments, and the first segment picks the target. For example,
        /// "hover" has one segment and goes to _setRuleActionValue. "style.fill" takes the style
        /// object and sets fill on it directly. Longer paths walk the middle segments and hand the
        /// remaining path to any object that implements its own accessor.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }

            var shredProperties = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            var overlayItemPropertyName = shredProperties[0];

            if (shredProperties.Count == 1)
            {
                _setRuleActionValue(overlayItemPropertyName, ruleActionPropertyValue);
                return;
            }

            var item = _getRuleActionObject(overlayItemPropertyName);

            // For two-segment paths the loop body never runs, so the accessor check is skipped and
            // the last segment is set directly.
            var tempRuleActionPropertyName = shredProperties.slice(1);
            for (int index = 0; index < tempRuleActionPropertyName.Count - 1; index++)
            {
                var treeModelPropertyName = tempRuleActionPropertyName[index];

                if (item is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (item as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(tempRuleActionPropertyName.join("."),
                        ruleActionPropertyValue);
                    return;
                }

                item = _RuleActionUtility._getValueFromPath(item, treeModelPropertyName);
                if (item == null)
                {
                    return;
                }
            }

            // With the base mapping, a first segment other than "style" yields null, so a
            // two-segment path such as "other.x" sets nothing.
            if (item != null)
            {
                _Utility._setPropertyValue(item, tempRuleActionPropertyName[tempRuleActionPropertyName.Count - 1], ruleActionPropertyValue);
            }

        }

        /// <summary>
        /// Only "hover" is handled here, and the value is converted to a boolean. Other names are
        /// ignored unless a subclass adds cases.
        /// </summary>
        protected virtual void _setRuleActionValue(string overlayItemPropertyName, object value)
        {
            switch (overlayItemPropertyName)
            {
                case "hover":
                    hover = _Utility._anyObjectToBoolean(value);
                    break;
            }
        }

        protected virtual object _getRuleActionObject(string overlayItemPropertyName)
        {
            switch (overlayItemPropertyName)
            {
                case "style":
                    return _internalStyle;
            }
            return null;
        }

        #endregion

        #endregion conditionalFormattingRule

        #region hitTest
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
        #endregion
    }
}
