/*
 * Holds one shared, lazily created collection of data label text style policy builders and asks
 * them for a policy for a given data label view. It starts with no built-in builders, so what it
 * finds comes from what the base _objects yields for the options and plugin collection.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInDataLabelTextStylePolicyBuilderCollection : _BuildInObjectCollection<IDataLabelTextStylePolicyBuilder>
    {
        public const string _pluginType = "DataLabelTextStylePolicy";
        private static _BuildInDataLabelTextStylePolicyBuilderCollection _instance = null;

        /// <summary>
        /// Synchronized ensures concurrent first calls build a single instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInDataLabelTextStylePolicyBuilderCollection _defaultBuilders()
        {
            if(_instance == null)
            {
                _instance = new _BuildInDataLabelTextStylePolicyBuilderCollection(
                    new List<IDataLabelTextStylePolicyBuilder>(), 
                    "DataLabelTextStylePolicy"
                    );
            }
            return _instance;
        }

        public _BuildInDataLabelTextStylePolicyBuilderCollection(List<IDataLabelTextStylePolicyBuilder> objects, string type) :
            base(objects, type)
        {

        }

        protected override IDataLabelTextStylePolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins of other kinds map to null.
            if(plugin is IDataLabelTextStylePolicyBuilder)
            {
                return plugin as IDataLabelTextStylePolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null policy built for the label, following the order _objects
        /// yields builders, or null when none applies.
        /// </summary>
        public IDataLabelTextStylePolicy _dataLabelTextStylePolicy(IDataLabelView dataLabel, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options, PluginCollection pluginCollection)
        {

            foreach(_BuildInObjectInfo<IDataLabelTextStylePolicyBuilder> info in _objects(options, pluginCollection))
            {
                IDataLabelTextStylePolicy result = info.item._buildDataLabelTextStylePolicy(dataLabel);
                if(result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
