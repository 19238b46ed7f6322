/*
 * Builds conditional formatting rules from plugin builders and applies rule actions to chart
 * points and series. One shared builder collection is created on the first request; it asks each
 * builder in turn and keeps the first rule returned. The point and series rule classes decide
 * which rule actions reach the current element and pick the action object that writes property
 * values. For series, that action can also copy style values down to each point view of the
 * series.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInConditionalFormattingRuleBuilderCollection : _BuildInObjectCollection<IConditionalFormattingRuleBuilder>
    {
        /// <summary>
        /// Lazily created shared instance, null until the first call to
        /// _defaultBuildInConditionalFormattingRuleBuilders.
        /// </summary>
        private static _BuildInConditionalFormattingRuleBuilderCollection _buildInConditionalFormattingRules;
        public const string _pluginType = "ConditionalFormattingRule";

        /// <summary>
        /// Synchronized so concurrent first calls create only one instance, which starts with an
        /// empty builder list; later calls return that same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInConditionalFormattingRuleBuilderCollection _defaultBuildInConditionalFormattingRuleBuilders()
        {
            if (_buildInConditionalFormattingRules == null)
            {
                _buildInConditionalFormattingRules = new _BuildInConditionalFormattingRuleBuilderCollection(new List<IConditionalFormattingRuleBuilder>(), "ConditionalFormattingRule");
            }
            return _buildInConditionalFormattingRules;
        }

        public _BuildInConditionalFormattingRuleBuilderCollection(List<IConditionalFormattingRuleBuilder> objects, string type) : base(objects, type) { }

        /// <summary>
        /// Plugins that do not implement IConditionalFormattingRuleBuilder map to null.
        /// </summary>
        protected override IConditionalFormattingRuleBuilder _convert(IPlugin plugin)
        {
            return plugin is IConditionalFormattingRuleBuilder ? plugin as IConditionalFormattingRuleBuilder : null;
        }

        /// <summary>
        /// Tries builders in the order _objects yields them and returns the first non-null rule, so
        /// earlier builders win; with no builders, or none that builds a rule, the result is null.
        /// </summary>
        public IConditionalFormattingRule _conditionalFormattingRule(IRuleOption ruleOption, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var ruleBuilderInfo in _objects(options, pluginCollection))
            {
                IConditionalFormattingRule rule = ruleBuilderInfo.item.buildConditionalFormattingRule(ruleOption, options, pluginCollection);
                if (rule != null)
                {
                    return rule;
                }
            }
            return null;
        }
    }

    public class _PointConditionalFormattingRule : _ConditionalFormattingRule<IPointView>
    {
        public _PointConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        /// <summary>
        /// An action with no target element defaults to the current point; actions aimed at any
        /// other element type get no target here.
        /// </summary>
        protected override IPointView _findActionTarget(IRuleActionOption option)
        {
            if ((option.targetElement == null) || option.targetElement == ChartElementType.PointView)
            {
                return _current();
            }
            return null;
        }

        /// <summary>
        /// Reads the value at path through the point's model proxy; a point without a proxy yields
        /// null.
        /// </summary>
        protected PropertyValueResult _getValueFromPoint(IPointView model, string path)
        {
            if(model.queryInterface(ModelInterfaceDefaultNames.MODEL_PROXY) is IModelProxy proxy)
            {
                return proxy.get(path);
            }
            return null;
        }

        /// <summary>
        /// Needs _current() to already hold a point; a point that exposes a model proxy gets the
        /// plain _TargetElementAction, otherwise the base class chooses.
        /// </summary>
        protected override ITargetElementAction<IPointView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return _current().queryInterface(ModelInterfaceDefaultNames.MODEL_PROXY) is IModelProxy ?
                new _TargetElementAction<IPointView>(option, pluginOptions, pluginCollction) :
                base._createTargetElementAction(option, pluginOptions, pluginCollction);
        }
    }

    public class _SeriesConditionalFormattingRule : _ConditionalFormattingRule<ISeriesView>
    {
        public _SeriesConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }
        /// <summary>
        /// A missing target, Series and SeriesView all resolve to the current series.
        /// </summary>
        protected override ISeriesView _findActionTarget(IRuleActionOption option)
        {
            if ((option.targetElement == null) ||
                (option.targetElement == ChartElementType.SeriesView) ||
                (option.targetElement == ChartElementType.Series))
            {
                return _current();
            }
            return null;
        }

        protected override ITargetElementAction<ISeriesView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return new _SeriesTargetElementAction(option, pluginOptions, pluginCollction);
        }
    }

    public class _SeriesTargetElementAction : _TargetElementAction<ISeriesView>
    {
        public _SeriesTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
        {
        }
        /// <summary>
        /// Writes on the series itself only when the action targets SeriesView, and sends any path
        /// starting with "style." to each point view of the series whatever the target. For
        /// example, style.fill with target SeriesView sets the series and its points, while with
        /// target Series it sets only the points.
        /// </summary>
        protected override void _assign(ISeriesView target, string name, object value)
        {
            string path = name;
            object v = value;

            if (_option.targetElement == ChartElementType.SeriesView)
            {
                target._setRuleActionPropertyValue(path, v);
            }

            if ((path != null) && path.startsWith("style."))
            {
                target._traversePointView<ITraverseContext>((p, _) =>
                {
                    p._setRuleActionPropertyValue(path, v);
                }, null);
            }
        }

    }
}
