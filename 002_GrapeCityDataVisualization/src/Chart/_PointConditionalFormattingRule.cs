/*
 * Applies conditional formatting rules to the data point the rule is currently evaluating. Actions
 * aimed at no element or at "point" target that point, and any other target is skipped. When the
 * point exposes a "modelProxy" interface, property values can be read through it and actions use
 * the plain _TargetElementAction; otherwise the base class picks the action.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointConditionalFormattingRule : _ConditionalFormattingRule<IPointView>
    {
        public _PointConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override IPointView _findActionTarget(IRuleActionOption option)
        {
            if ((option.targetElement == null || option.targetElement == "point"))
            {
                return this._current();
            }
            return null;
        }

        protected _PropertyValueResult _getValueFromPoint(IPointView model, string path)
        {
            // Returns null when the point offers no model proxy, so callers must handle a missing
            // value.
            var modelProxy = model.queryInterface("modelProxy") as IModelProxy;
            if (modelProxy != null)
            {
                return modelProxy.get(path);
            }
            return null;
        }

        protected override ITargetElementAction<IPointView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            if (this._current().queryInterface("modelProxy") is IModelProxy)
            {
                return new _TargetElementAction<IPointView>(option, pluginOptions, pluginCollction);
            }
            else
            {
                return base._createTargetElementAction(option, pluginOptions, pluginCollction);
            }
        }
    }
}
