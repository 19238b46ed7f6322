/*
 * Keeps one shared collection of plot color policy builders and asks them in turn for a color
 * policy. The singleton is created on first request from an empty list, _convert narrows plugins
 * to the builder interface, and _plotColorPolicy walks the item and option pairs yielded by
 * _objects, returning the first non-null policy.
 */
using dt = dq;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPlotColorPolicyBuilderCollection : _BuildInObjectCollection<IPlotColorPolicyBuilder>
    {
        private static _BuildInPlotColorPolicyBuilderCollection _instance;
        public const string _pluginType = "PlotColorPolicy";
        /// <summary>
        /// Synchronized locks the method, so concurrent first calls create only one instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInPlotColorPolicyBuilderCollection _defaultBuilders()
        {
            if ((_instance == null ? 0 : 1) == 0)
            {
                _instance = new _BuildInPlotColorPolicyBuilderCollection(new System.Collections.Generic.List<IPlotColorPolicyBuilder>(), dt.j("", 58771));
            }

            return _instance;
        }

        public _BuildInPlotColorPolicyBuilderCollection(System.Collections.Generic.List<IPlotColorPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that do not implement the builder interface map to null.
        /// </summary>
        protected override IPlotColorPolicyBuilder _convert(IPlugin plugin)
        {
            int kind;
            if (plugin is IPlotColorPolicyBuilder)
            {
                kind = 0;
            }
            else
            {
                kind = 1;
            }

            if (kind == 0)
            {
                return plugin as IPlotColorPolicyBuilder;
            }

            return null;
        }

        public IPlotColorPolicy _plotColorPolicy(IPlotView plotView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            using (var enumerator = _objects(pluginOptions, pluginCollection).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var policy = enumerator.Current.item._buildPlotColorPolicy(plotView, enumerator.Current.option);
                    // A builder returning null passes the choice to the next one; if every builder
                    // declines or none is yielded, the result is null.
                    if (policy != null)
                    {
                        return policy;
                    }
                }
            }

            return null;
        }
    }
}
