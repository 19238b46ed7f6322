/*
 * Picks the axis scale policy for a scale type and axis. Plugin builders found through the options
 * and plugin collection are asked first, and the first policy any of them returns wins; otherwise
 * a built-in policy is chosen by scale type, and for linear scales also by whether the axis is X.
 * One shared collection for the ScalePolicy plugin type is created on first request.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisScalePolicyBuilderCollection : _BuildInObjectCollection<IAxisScalePolicyBuilder>
    {
        /// <summary>
        /// Holds the shared collection returned by _defaultBuildInAxisScalePolicyBuilders; null
        /// until the first call.
        /// </summary>
        private static _BuildInAxisScalePolicyBuilderCollection _builtInAxisScalePolicyBuilders = null;

        public _BuildInAxisScalePolicyBuilderCollection(List<IAxisScalePolicyBuilder> objects, string type) : base(objects, type)
        {
            
        }

        public const string _pluginType = "ScalePolicy";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create a
        /// single instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInAxisScalePolicyBuilderCollection _defaultBuildInAxisScalePolicyBuilders()
        {
            if(_builtInAxisScalePolicyBuilders == null)
            {
                _builtInAxisScalePolicyBuilders = new _BuildInAxisScalePolicyBuilderCollection(new List<IAxisScalePolicyBuilder>(), _pluginType);
            }
            return _builtInAxisScalePolicyBuilders;
        }

        protected override IAxisScalePolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that do not implement IAxisScalePolicyBuilder yield null here.
            if (plugin is IAxisScalePolicyBuilder)
            {
                return plugin as IAxisScalePolicyBuilder;
            }
            return null;
        }

        public IAxisScalePolicy _axisScalePolicy(
            IAxisModel owner,
            GrapeCity.DataVisualization.Options.ValueScaleType scaleType,
            List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options,
            PluginCollection pluginCollection = null)
        {
            // Builders are tried in the order _objects yields them; a builder returning null
            // passes the choice on to the next one.
            foreach(var b in _objects(options, pluginCollection))
            {
                var policy = b.item.buildAxisScalePolicy(owner, scaleType);
                if(policy != null)
                {
                    return policy;
                }
            }
            // Fallbacks: ordinal and date scales get their shared policies, linear X axes get the
            // X linear policy, every other linear axis gets the Y policy, and logarithmic scales
            // get the log policy.
            if(scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Ordinal)
            {
                return _OrdinalAxisScalePolicy._ordinalAxisScalePolicy;
            }
            if(scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Linear)
            {
                //digital
                if(owner.axisType == GrapeCity.DataVisualization.Options.AxisType.X)
                {
                    return _XLinearAxisScalePolicy._xLinearAxisScalePolicy;
                }
                return _YLinearAxisScalePolicy._yLinearAxisScalePolicy;
            }
            else if(scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Logarithmic)
            {
                return _ExcelLogAxisScalePolicy._excelLogAxisScalePolicy;
            }
            else if(scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Date)
            {
                return _TimeAxisScalePolicy._timeAxisScalePolicy;
            }
            // Any other scale type with no plugin policy leaves the caller with null.
            return null;
        }
    }
}
