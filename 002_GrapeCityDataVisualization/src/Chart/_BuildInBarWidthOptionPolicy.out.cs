// Copies kept out of the build, moved unchanged from _BuildInBarWidthOptionPolicy.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Collection of bar width option policy builders registered as plugins of type
    /// "BarWidthOptionPolicy", with a shared default instance.
    /// </summary>
    public class _BuildInBarWidthOptionPolicyBuilderCollection
        : _BuildInObjectCollection<IBarWidthOptionPolicyBuilder>
    {
        #region constructor
        //constructor
        public _BuildInBarWidthOptionPolicyBuilderCollection(List<IBarWidthOptionPolicyBuilder> objects, string type)
            : base(objects, type)
        {
        }
        #endregion

        #region default instance
        /// <summary>
        /// Shared instance, created on the first call to
        /// _defaultBuildInBarWidthOptionPolicyBuilders and returned on every later call.
        /// </summary>
        private static _BuildInBarWidthOptionPolicyBuilderCollection s_barWidthOptionPolicyBuilders;

        public const string _pluginType = "BarWidthOptionPolicy";
        /// <summary>
        /// Synchronized makes this static method lock on the type, so concurrent first calls create
        /// only one instance. That instance starts with an empty builder list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInBarWidthOptionPolicyBuilderCollection _defaultBuildInBarWidthOptionPolicyBuilders()
        {
            if (_BuildInBarWidthOptionPolicyBuilderCollection.s_barWidthOptionPolicyBuilders == null)
            {
                _BuildInBarWidthOptionPolicyBuilderCollection.s_barWidthOptionPolicyBuilders = new _BuildInBarWidthOptionPolicyBuilderCollection(
                    new List<IBarWidthOptionPolicyBuilder>(), _BuildInBarWidthOptionPolicyBuilderCollection._pluginType);
            }
            return s_barWidthOptionPolicyBuilders;
        }
        #endregion

        #region interface
        //return
        protected override IBarWidthOptionPolicyBuilder _convert(IPlugin plugin)
        {
            // Only plugins implementing IBarWidthOptionPolicyBuilder are kept; any other plugin
            // maps to null.
            if (plugin is IBarWidthOptionPolicyBuilder)
                return plugin as IBarWidthOptionPolicyBuilder;
            return null;
        }

        public IBarWidthOptionPolicy _barWidthOptionPolicy(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            // Builders are asked in the order _objects yields them for the given plugin options,
            // and each is called without its option. The first non-null policy is returned.
            var infos = this._objects(pluginOptions, pluginCollection);

            foreach (var info in infos)
            {
                var policy = info.item.buildBarWidthOptionPolicy();
                if (policy != null)
                {
                    return policy;
                }
            }

            // Reached when no builder yields a policy, including when there are no builders, so
            // the built-in _BuildInBarWidthOptionPolicy._policy is the fallback.
            return _BuildInBarWidthOptionPolicy._policy;
        }
        #endregion
    }
}
