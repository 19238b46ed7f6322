// Copies kept out of the build, moved unchanged from _SjsTreeMapHeaderPolicy.cs: the built copies stand in other files.
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using pd = GrapeCity.DataVisualization.Chart.___PluginObfuscationData;
using dp = GrapeCity.DataVisualization.TypeScript.__TypeScript__;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    
    /// <summary>
    /// Builds the option object and the single shared plugin for the treemap header policy.
    /// </summary>
    public class SjsTreeMapHeaderPolicyFactory
    {
        /// <summary>
        /// Each call wraps the given JSON element, or none, in a new option object with no
        /// strict-mode value.
        /// </summary>
        public static ISjsTreeMapHeaderPolicyOption buildOption(System.Text.Json.JsonElement? json = null)
        {
            return new _SjsTreeMapHeaderPolicyOption(json, null);
        }

        /// <summary>
        /// Created on the first buildPlugin call and then returned to every later caller.
        /// </summary>
        private static IPlugin? s_plugin = null;

        /// <summary>
        /// Synchronized on a static method locks on the type, so two first calls at the same time
        /// still create only one plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin buildPlugin()
        {
            if (s_plugin == null)
            {
                s_plugin = new _SjsTreeMapHeaderPolicyPlugin();
            }
            return s_plugin;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _SjsTreeMapHeaderPolicyPlugin : IPlugin, IQueryInterface, ITreeMapHeaderPolicyBuilder
    {
        public _SjsTreeMapHeaderPolicyPlugin()
        {
            name = pd._getSjsTreeMapHeaderPolicyPluginName;
            priority = 19;
            type = pd._getTreeMapHeaderPolicyType;
        }

        public ITreeMapHeaderPolicy _buildTreeMapHeaderPolicy(IConfigPluginOption pluginOption)
        {
            // With no plugin option the argument is null, so the policy is built from a new option
            // made from a null element.
            var argument = pluginOption?.arguments;
            var strictMode = (argument is IOptionStrictMode) ? (argument as IOptionStrictMode)._strictMode : null;
            // An argument that already is a header policy option is used as it is; any other gets
            // a new option built from its raw option, and keeps a strict-mode value only when it
            // carries one.
            var options = (argument is ISjsTreeMapHeaderPolicyOption) ? argument as ISjsTreeMapHeaderPolicyOption : new _SjsTreeMapHeaderPolicyOption(argument?.option(), strictMode);

            return new _SjsTreeMapHeaderPolicy(options!.showHeader);
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Returns itself for the three names read from pd and null for any other name.
        /// </summary>
        public IQueryInterface? queryInterface(string name)
        {
            if (name != pd._getTreemapHeaderPolicyBuilderName &&
                name != pd._getQueryInterface &&
                name != pd._getTreeMapHeaderPolicyType
                )
            {
                return null;
            }

            return this;
        }

    }
}
