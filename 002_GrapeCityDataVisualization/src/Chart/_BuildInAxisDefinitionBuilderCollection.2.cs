/*
 * Holds the shared set of built-in axis definition builders and picks the first builder able to
 * produce an axis. _defaultBuildInAxisDefinitionBuilders creates one instance on first use, with
 * an empty builder list and the plugin type "Axis". The base collection uses _convert to turn
 * plugins into builders. _axisDefinition asks each candidate from the base _objects call, given
 * the options and the plot's plugin collection, to build an axis. It stops at the first non-null
 * result and returns null when no candidate answers.
 */
using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Cartesian.Views;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Web.Plugins;
using GrapeCity.DataVisualization.Chart.Plot;
using GrapeCity.DataVisualization.JSExtension;
using GrapeCity.DataVisualization.Chart.lib;
using GrapeCity.DataVisualization.TypeScript.lib;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Cartesian.Models.image;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAxisDefinitionBuilderCollection : _BuildInObjectCollection<IAxisDefinitionBuilder>
    {
        static _BuildInAxisDefinitionBuilderCollection _buildInAxisDefinitionBuilders;
        public const string _pluginType = "Axis";

        /// <summary>
        /// On a static method Synchronized locks on the type. Two threads making the first call
        /// cannot both see null and create separate instances, and every later call returns the
        /// same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static public _BuildInAxisDefinitionBuilderCollection _defaultBuildInAxisDefinitionBuilders()
        {
            if (_buildInAxisDefinitionBuilders == null)
            {
                _buildInAxisDefinitionBuilders = new _BuildInAxisDefinitionBuilderCollection(new List<IAxisDefinitionBuilder>(), _pluginType);
            }

            return _buildInAxisDefinitionBuilders;
        }

        public _BuildInAxisDefinitionBuilderCollection(List<IAxisDefinitionBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Plugins that do not implement IAxisDefinitionBuilder map to null rather than throwing.
        /// </summary>
        protected override IAxisDefinitionBuilder _convert(IPlugin plugin)
        {
            return plugin is IAxisDefinitionBuilder ? (IAxisDefinitionBuilder)plugin : null;
        }

        public IAxisDefinition _axisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, List<IConfigPluginOption> options)
        {
            foreach (var item in this._objects(options, plotDefinition._pluginCollection))
            {
                // Each candidate is called with its own paired option, so priority follows the
                // order _objects yields.
                var axis = item.item._buildAxisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, item.option);
                if (axis != null)
                {
                    return axis;
                }
            }
            return null!;
        }
    }
}
