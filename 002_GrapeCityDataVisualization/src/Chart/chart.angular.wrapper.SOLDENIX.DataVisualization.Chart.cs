/*
 * Factory for tree-map header policy options built from optional JSON, and for a single shared
 * plugin instance created on first request.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class SjsTreeMapHeaderPolicyFactory
    {
        /// <summary>
        /// Created lazily by buildPlugin and reused afterwards.
        /// </summary>
        static IPlugin _plugin;

        public static ISjsTreeMapHeaderPolicyOption buildOption(JsonElement? json = null)
        {
            return new _SjsTreeMapHeaderPolicyOption(json, null);
        }
        /// <summary>
        /// Synchronized so concurrent first calls cannot create two plugins.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin buildPlugin()
        {
            return _plugin ??= new _SjsTreeMapHeaderPolicyPlugin();
        }
    }
}
