/*
 * Keeps one shared, lazily created collection of string wrap policy builders, empty of built-ins,
 * and uses it to find a wrap policy from plugin options. _PluginObjectBuilder calls it and
 * replaces a null result with its default word wrap policy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInStringWrapPolicyBuilderCollection : _BuildInObjectCollection<IStringWrapPolicyBuilder>
    {
        public const string _pluginType = "StringWrap";
        private static _BuildInStringWrapPolicyBuilderCollection _instance = null;

        /// <summary>
        /// Synchronized guards the lazy creation so only one instance is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInStringWrapPolicyBuilderCollection _buildInStringWrapPolicyBuilders()
        {
            if(_instance == null)
            {
                _instance = new _BuildInStringWrapPolicyBuilderCollection(
                    new List<IStringWrapPolicyBuilder>(), 
                    "StringWrap"
                    );
            }
            return _instance;
        }

        public _BuildInStringWrapPolicyBuilderCollection(List<IStringWrapPolicyBuilder> objects, string type) :
            base(objects, type)
        {

        }

        protected override IStringWrapPolicyBuilder _convert(IPlugin plugin)
        {
            // Only string wrap policy builders convert; other plugins give null.
            if(plugin is IStringWrapPolicyBuilder)
            {
                return plugin as IStringWrapPolicyBuilder;
            }
            return null;
        }

        public IStringWrapPolicy _buildStringWrapPolicy(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach(_BuildInObjectInfo<IStringWrapPolicyBuilder> policyInfo in _objects(pluginOptions, pluginCollection))
            {
                // Each builder receives the arguments _findArguments reads from its own entry's
                // option; the first non-null policy is returned, otherwise null.
                IStringWrapPolicy policy = policyInfo.item.buildStringWrapPolicy(_findArguments(policyInfo.option));
                if(policy != null)
                {
                    return policy;
                }
            }
            return null;
        }
    }

}
