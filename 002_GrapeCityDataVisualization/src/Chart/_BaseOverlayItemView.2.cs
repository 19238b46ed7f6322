/*
 * Provides the shared behavior of one item drawn inside an overlay view: hover state, a cached
 * identity, a lazily created style option and a model proxy for reading inner properties.
 * Conditional formatting reaches the item through _runConditionalFormatRules, which hands it to a
 * rule runner, and _applyConditionFormattingRule evaluates one rule against it.
 * _setRuleActionPropertyValue writes a value onto a dotted path that resolves either to the item
 * itself or to an object returned by _getRuleActionObject. The model proxy exists only after
 * queryInterface is asked for "modelProxy", and initialize drops it, so _innerProperty falls back
 * to its default until the proxy is requested again. Layout is forwarded to _layoutContent, which
 * subclasses supply.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseOverlayItemView<TOwnerView> : _BaseView<TOwnerView>, IOverlayItemView, IOverlayItemModel
        where TOwnerView : IOverlayView
    {
        public _BaseOverlayItemView(TOwnerView overlayView):base(overlayView) { }

        /// <summary>
        /// Holds the first result of _createIdentityContent; once set, _id never recomputes it, so
        /// an override must not depend on state that changes later.
        /// </summary>
        private string _identityCache;
        /// <summary>
        /// Subclasses override this to supply the identity that _id caches on first use.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        private IIdentifierProxy _identifierProxyCache;
        /// <summary>
        /// Created once per item and reused on every later call.
        /// </summary>
        protected IIdentifierProxy _identifierProxy()
        {
            if (_identifierProxyCache == null)
            {
                _identifierProxyCache = new _OverlayItemIdentifierProxy(this);
            }
            return _identifierProxyCache;
        }

        private bool _hover;
        /// <summary>
        /// Reads and writes go through _isHover and _updateHover, so a rule action that sets
        /// "hover" and a direct caller change the same field.
        /// </summary>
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

        private ModelProxy _modelProxyCache;
        /// <summary>
        /// May return null: the proxy exists only after queryInterface("modelProxy") has run, and
        /// only until the next initialize.
        /// </summary>
        protected ModelProxy _proxy()
        {
            return _modelProxyCache;
        }

        protected IStyleOption _internalStyleOptionModel;
        /// <summary>
        /// Created empty on first access; rule actions whose path starts with "style" write into
        /// this object through _getRuleActionObject.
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

        /// <summary>
        /// Stays null until _internalStyle has been read at least once; after that every read
        /// builds a new style and applies the option onto it, so changes made to the returned
        /// object are not kept.
        /// </summary>
        public IStyle style 
        {
            get 
            {
                if (_internalStyleOptionModel == null)
                {
                    return null;
                }
                IStyle style = _StyleUtility._buildStyle();
                _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);

                return style;
            }
        }

        public IOverlayModel overlay
        {
            get
            {
                return _OverlayViewModelUtility._toOverlayModel(_owner);
            }
        }

        /// <summary>
        /// Null when the parent view does not implement IViewModel.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                IView view = _getParentView();
                if (view is IViewModel)
                {
                    var viewModel = view as IViewModel;
                    return viewModel;
                }
                else
                {
                    return null;
                }
            }
        }

        public abstract IView _getParentView();

        virtual public ElementType type
        {
            get
            {
                return ElementType.OverlayItem;
            }
        }

        /// <summary>
        /// Reads path from the model proxy without creating it. With no proxy or no result, instead
        /// is returned. When a result has a null value, deepInstead decides: false returns null,
        /// true returns instead.
        /// </summary>
        protected object _innerProperty(string path, object instead = null, bool deepInstead = false)
        {
            if(_modelProxyCache != null)
            {
                var result = _modelProxyCache.get(path, false);
                if (result != null)
                {
                    if (deepInstead)
                    {
                        if(result.value == null)
                        {
                            return instead;
                        }
                    }
                    return result.value;
                }
            }
            return instead;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_BaseOverlayItemView")
            {
                return this;
            } 
            else if (name == "modelProxy")
            {
                // This is the only place the proxy is created, so reads through _innerProperty
                // find nothing until some caller asks for it here.
                if (_modelProxyCache == null)
                {
                    _modelProxyCache = new ModelProxy(this);
                }
                return _modelProxyCache;
            }
            return base.queryInterface(name);
        }

        public virtual void _layout(IRender render, IRenderContext context)
        {
            _layoutContent(render, context);
        }

        protected abstract void _layoutContent(IRender render, IRenderContext context);

        public abstract IOverlayView _getOverlayView();

        public virtual void _initializeStyle()
        {
        }

        /// <summary>
        /// Dropping the proxy makes _innerProperty return its defaults until
        /// queryInterface("modelProxy") creates a new one.
        /// </summary>
        public virtual void initialize()
        {
            _modelProxyCache = null;
        }

        public virtual void _runConditionalFormatRules()
        {
            // A new runner is made on every call and given this item.
            _OverlayItemConditionalFormattingRuleRunner runner = new _OverlayItemConditionalFormattingRuleRunner();
            runner._apply(this);
        }

        public virtual bool _hasLegend()
        {
            return false;
        }

        public IOverlayItemModel _toOverlayItemModel()
        {
            return this;
        }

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

        public string _id()
        {
            if (_identityCache == null)
            {
                _identityCache = _createIdentityContent();
            }
            return _identityCache;
        }

        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        public void _afterApplyConditionFormattingRules()
        { 
        }

        /// <summary>
        /// Splits the path into segments; a null or empty path does nothing. One segment goes to
        /// _setRuleActionValue. Otherwise the first segment picks a root object, middle segments
        /// are followed with _getValueFromPath, and the last names the property to set. Example
        /// "style.a.b": the root is _internalStyle; if it implements the accessor interface it
        /// receives "a.b" and the walk stops, otherwise "a" is read from it and "b" is set on that
        /// value. A null root or a null middle value ends the call without writing.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if(_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }

            List<string> propertyNames = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            string overlayItemModelPropertyName = propertyNames[0];


            if (propertyNames.Count == 1)
            {
                _setRuleActionValue(overlayItemModelPropertyName, ruleActionPropertyValue);
                return;
            }

            var ruleObject = this._getRuleActionObject(overlayItemModelPropertyName);

            List<string> ruleObjectPropertyNames = propertyNames.slice(1);

            for (var i = 0; i < ruleObjectPropertyNames.Count - 1; i++)
            {
                string ruleObjectPropertyName = ruleObjectPropertyNames[i];

                if(ruleObject is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (ruleObject as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(ruleObjectPropertyNames.join("."), ruleActionPropertyValue);
                    return;
                }

                ruleObject = _RuleActionUtility._getValueFromPath(ruleObject, ruleObjectPropertyName);
                if (ruleObject == null)
                {
                    return;
                }
            }
            if(ruleObject != null)
            {
                _Utility._setPropertyValue(ruleObject, ruleObjectPropertyNames[ruleObjectPropertyNames.Count - 1], ruleActionPropertyValue);
            }
        }

        /// <summary>
        /// The base understands only "hover", converting the value to a boolean; any other
        /// single-segment name is ignored unless a subclass overrides this.
        /// </summary>
        protected virtual void _setRuleActionValue(string overlayItemPropertyName, object value)
        {
            if(overlayItemPropertyName == "hover")
            {
                hover = _Utility._anyObjectToBoolean(value);
            }
        }

        /// <summary>
        /// Returns the root object for a multi-segment path; the base knows only "style", so any
        /// other root name makes _setRuleActionPropertyValue stop without writing.
        /// </summary>
        protected virtual object _getRuleActionObject(string overlayItemPropertyName)
        {
            if (overlayItemPropertyName == "style")
            {
                return _internalStyle;
            }
            return null;
        }

        /// <summary>
        /// Items report no hits at this level.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
