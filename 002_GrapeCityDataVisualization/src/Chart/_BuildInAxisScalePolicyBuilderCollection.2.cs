/*
 * Chooses an axis scale policy for an axis. The builders obtained from the options and plugin
 * collection are asked in turn, and the first non-null policy wins. Otherwise a built-in policy is
 * picked by scale type and, for linear scales, by axis direction. A shared default collection is
 * created lazily with an empty builder list and an empty type string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisScalePolicyBuilderCollection : _BuildInObjectCollection<IAxisScalePolicyBuilder>
    {
        private static _BuildInAxisScalePolicyBuilderCollection _buildInAxisScalePolicyBuilders;

        public const string _pluginType = "ScalePolicy";

        /// <summary>
        /// The synchronized attribute on a static method locks on the type, so concurrent first
        /// calls create only one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static public _BuildInAxisScalePolicyBuilderCollection _defaultBuildInAxisScalePolicyBuilders()
        {
            if (_buildInAxisScalePolicyBuilders == null)
                _buildInAxisScalePolicyBuilders = new _BuildInAxisScalePolicyBuilderCollection(new List<IAxisScalePolicyBuilder>(), "");

            return _buildInAxisScalePolicyBuilders;
        }

        public _BuildInAxisScalePolicyBuilderCollection(List<IAxisScalePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IAxisScalePolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not IAxisScalePolicyBuilder become null.
            if (plugin is IAxisScalePolicyBuilder)
            {
                return (IAxisScalePolicyBuilder)plugin as IAxisScalePolicyBuilder;
            }
            return null;
        }

        public IAxisScalePolicy _axisScalePolicy(
            IAxisModel owner, ValueScaleType scaleType,
            List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // The order returned by _objects decides precedence, because the loop returns the
            // first non-null policy.
            var objects = this._objects(options, pluginCollection);
            foreach (var item in objects)
            {
                var policy = item.item.buildAxisScalePolicy(owner, scaleType);
                if (policy != null)
                {
                    return policy;
                }
            }

            if (scaleType == ValueScaleType.ordinal)
            {
                return _OrdinalAxisScalePolicy._ordinalAxisScalePolicy;
            }
            else if (scaleType == ValueScaleType.linear)
            {
                // A linear axis uses the X policy only when its axisType is x. Every other axis
                // type gets the Y policy.
                if (owner.axisType == AxisType.x)
                {
                    return _XLinearAxisScalePolicy._xLinearAxisScalePolicy;
                }
                else
                {
                    return _YLinearAxisScalePolicy._yLinearAxisScalePolicy;
                }
            }
            else if (scaleType == ValueScaleType.excelLog)
            {
                return _ExcelLogAxisScalePolicy._excelLogAxisScalePolicy;
            }
            else if (scaleType == ValueScaleType.time)
            {
                return _TimeAxisScalePolicy._timeAxisScalePolicy;
            }
            // Reached when no builder produced a policy and the scale type has no built-in default
            // among the four checked above.
            return null;
        }
    }
}
