/*
 * Provides the shared base for a single item inside an overlay. It reads its definition and option
 * through the owning overlay view and exposes itself as a view model. Conditional-formatting rules
 * can change it: rule actions arrive at _setRuleActionPropertyValue as dotted paths that reach
 * either the hover flag or the style override. The style override, the identity string and the
 * model proxy are each built on first use and then kept. initialize drops the proxy, so the next
 * IModel query builds a fresh one.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseView<TOwnerView>, IView, IQueryInterface, IOverlayItemView,
        IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor, IOverlayItemModel
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Subclasses supply the parent view; the parent property exposes it only when it also
        /// implements IViewModel.
        /// </summary>
        public abstract IView _getParentView();

        /// <summary>
        /// Holds the result of _createIdentityContent; the first _id call fills it and later calls
        /// reuse it.
        /// </summary>
        private string _identityContent;

        private bool _hover;

        public _BaseOverlayItemView(TOwnerView overlayView) : base(overlayView)
        {
        }

        /// <summary>
        /// Items hold no definition or option of their own; both getters go to the owning overlay
        /// view.
        /// </summary>
        public TDefinition _getDefinition()
        {
            return _owner._getDefinition();
        }

        protected TOption _getOption()
        {
            return _owner._getOption();
        }

        /// <summary>
        /// 样式覆盖
        /// </summary>
        public IStyleOption _internalStyle
        {
            get
            {
                // The override is created empty on first read. Until something reads this
                // property, for example a rule action that targets the style, the style getter
                // below returns null.
                if (_internalStyleOptionModel == null)
                {
                    _internalStyleOptionModel = new _StyleOption(null, null);
                }
                return _internalStyleOptionModel;
            }
        }

        /// <summary>
        /// The base version hashes a fixed input; _id caches whatever this returns, so it runs at
        /// most once per item.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        private _OverlayItemIdentifierProxy _identifierProxyObject;

        protected IIdentifierProxy _identifierProxy()
        {
            if (_identifierProxyObject == null)
            {
                _identifierProxyObject = new _OverlayItemIdentifierProxy(this);
            }

            return _identifierProxyObject;
        }

        private _ModelProxy _proxyObject;

        /// <summary>
        /// Returns null until queryInterface has been asked for IModel, and again after initialize.
        /// </summary>
        protected _ModelProxy _proxy()
        {
            return _proxyObject;
        }

        /// <summary>
        /// Reads a value by path through the model proxy, falling back to instead. With no proxy,
        /// or when get returns no result, instead is returned. When a result exists but its value
        /// is null, null is returned, unless deepInstead is true, in which case instead is
        /// returned.
        /// </summary>
        protected object _innerProperty(string path, object instead = null, bool deepInstead = false)
        {
            if (_proxyObject != null)
            {
                var queryResult = _proxyObject.get(path, true);
                if (queryResult != null)
                {
                    if (deepInstead == true)
                    {
                        if (queryResult.value == null)
                        {
                            return instead;
                        }
                    }
                    return queryResult.value;
                }
            }
            return instead;
        }

        public virtual void _initializeStyle()
        {
        }

        public virtual void initialize()
        {
            // Once the proxy is dropped, _innerProperty returns its fallback until queryInterface
            // is asked for IModel again and builds a new _ModelProxy.
            _proxyObject = null;
        }

        public virtual void _layout(IRender render, IRenderContext context)
        {
            _layoutContent(render, context);
        }

        protected abstract void _layoutContent(IRender render, IRenderContext context);

        public virtual void _runConditionalFormatRules()
        {
            // A new runner is created on every call, so no runner state carries over between runs.
            var runner = new _OverlayItemConditionalFormattingRuleRunner();
            runner._apply(this);
        }

        public virtual bool _hasLegend()
        {
            return true;
        }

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
        /// Builds a new style object on every read by applying the override options to a fresh base
        /// style. It returns null while no override exists.
        /// </summary>
        public IStyle style
        {
            get
            {
                if (_internalStyleOptionModel==null)
                {
                    return null;
                }
                var style = _StyleUtility._buildStyle();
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
                if (_getParentView() is IViewModel)
                {
                    return (IViewModel)_getParentView();
                }
                return null;
            }
        }

        public virtual ElementType type
        {
            get
            {
                return ElementType.OverlayItem;
            }
        }

        public bool _isHover()
        {
            return _hover;
        }

        public void _updateHover(bool value)
        {
            // The check only avoids a redundant assignment; nothing else reacts to the change
            // here.
            if (_hover != value)
            {
                _hover = value;
            }
        }

        public string _id()
        {
            if (_identityContent==null)
            {
                _identityContent = _createIdentityContent();
            }

            return _identityContent;
        }

        /// <summary>
        /// IViewModel resolves to this item and IModel to a proxy wrapping it, created on the first
        /// such query. Other names fall through to the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(IViewModel))
            {
                return this;
            }

            if (name == nameof(IModel))
            {
                if (_proxyObject == null)
                {
                    _proxyObject = new _ModelProxy(this);
                }
                return _proxyObject;
            }

            return base.queryInterface(name);
        }

        protected IStyleOption _internalStyleOptionModel;

        public abstract IOverlayView _getOverlayView();



        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public void _afterApplyConditionFormattingRules()
        {
            
        }

        /// <summary>
        /// Routes a rule action to a property by dotted path. A single segment goes to
        /// _setRuleActionValue. Longer paths start from the object that _getRuleActionObject
        /// returns for the first segment, walk the middle segments, and set the last one. Example:
        /// segments p, a, b give fieldParts a, b; the loop looks up a on the object for p, then b
        /// is set on that result.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            // Null or empty names are ignored without error.
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
                return;

            var parts = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);

            var part = parts.get(0);

            if (parts.Count == 1)
            {
                _setRuleActionValue(part, ruleActionPropertyValue);
                return;
            }

            string fieldName;

            var fieldParts = parts.slice(1);

            var obj = _getRuleActionObject(part);

            for (int i = 0; i < fieldParts.Count - 1; i++)
            {
                fieldName = fieldParts.get(i);

                // An object that handles its own paths receives the remaining path after the first
                // segment and finishes the work itself.
                if (obj is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (obj as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(fieldParts.join("."), ruleActionPropertyValue);
                    return;
                }

                obj = _RuleActionUtility._getValueFromPath(obj, fieldName);

                if (obj == null)//没找到对象
                {
                    return;
                }
            }

            // With exactly two segments the loop never runs, so the last segment is set directly
            // on the first-segment object when that object exists.
            if (obj != null)
            {
                _Utility._setPropertyValue(obj, fieldParts.get(fieldParts.Count - 1), ruleActionPropertyValue);
            }
        }

        protected virtual void _setRuleActionValue(string overlayItemPropertyName, object value)
        {
            // The value is coerced to a boolean and assigned through the hover setter; names that
            // do not match are ignored.
            if (overlayItemPropertyName == _RuleActionOverlayItemPropertyNames.Hover)
            {
                hover = _Utility._anyObjectToBoolean(value);
            }
        }

        /// <summary>
        /// Only the style name maps to an object. Other names yield null, so a two-segment path
        /// under them sets nothing.
        /// </summary>
        protected virtual object _getRuleActionObject(string overlayItemPropertyName)
        {
            if (overlayItemPropertyName == _RuleActionOverlayItemPropertyNames.Style)
            {
                return _internalStyle;
            }

            return null;
        }

        /// <summary>
        /// Base items report no hit; subclasses that can be hit must override this.
        /// </summary>
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
