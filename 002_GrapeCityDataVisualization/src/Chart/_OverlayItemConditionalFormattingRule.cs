/*
 * Conditional formatting rule over overlay item views. Actions naming "overlayItem" target the
 * current item from _current(). When a current item exists, each action is built against that
 * item's model proxy. Expressions come from the overlay-specific expression builder and are cached
 * by identity string, so rules of this kind evaluate paths as Excel expression bindings.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRule : _ConditionalFormattingRule<IOverlayItemView>
    {
        public const string _conditionalFormattingRuleType = "OverlayItem";

        public _OverlayItemConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override IOverlayItemView _findActionTarget(IRuleActionOption option)
        {
            // A null targetElement, or any value other than exactly "overlayItem", gives no
            // target.
            if (option.targetElement != null)
            {
                if (option.targetElement == "overlayItem")
                {
                    return _current();
                }
            }

            return null;
        }

        /// <summary>
        /// The proxy is read from the item at the time the action is created. The as-cast gives a
        /// null proxy when the item's queryInterface does not return an IModelProxy.
        /// </summary>
        protected override ITargetElementAction<IOverlayItemView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            var target = _current();
            if (target != null)
            {
                return new _OverlayItemTargetElementAction(option, target.queryInterface("IModelProxy") as IModelProxy, pluginOptions, pluginCollction);
            }
            // With no current item, a plain generic action without a proxy is built.
            return new _TargetElementAction<IOverlayItemView>(option, pluginOptions, pluginCollction);
        }

        /// <summary>
        /// A cached expression for the same identity is reused, so building and parsing happen once
        /// per identity string.
        /// </summary>
        protected override IExpression _createExpression(string identity)
        {
            var expression = _cacheExpression._get(identity);
            if (expression != null)
            {
                return expression;
            }
            expression = _OverlayItemConditionalFormattingRuleExpressionBuilder._defaultBuilder().build(identity);
            _cacheExpression._set(identity, expression);
            return expression;
        }
    }
}
