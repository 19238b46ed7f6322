// Copies kept out of the build, moved unchanged from Index.Shared.NETFramework_4_6_1.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Data;
using GrapeCity.DataVisualization.Events;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Resource;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Keeps a lazily built, shared collection of sunburst layout builders and asks them in turn
    /// for a plot layout. The default collection holds only _DefaultSunburstPlotViewLayoutBuilder.
    /// _sunburstPlotViewLayout walks the builders that _objects yields for the given plugin options
    /// and returns the first non-null layout, so a builder yielded earlier wins over later ones. If
    /// no builder answers, an assertion error is thrown.
    /// </summary>
    public class _BuildInSunburstPlotViewLayoutBuilderCollection : _BuildInObjectCollection<ISunburstPlotViewLayoutBuilder>
    {
        private static _BuildInSunburstPlotViewLayoutBuilderCollection _instance;
        public const string _pluginType = "SunburstPlotViewLayout";
        
        /// <summary>
        /// Synchronized so that concurrent first calls build only one shared instance; later calls
        /// return the cached one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInSunburstPlotViewLayoutBuilderCollection _defaultBuildInSunburstPlotViewLayoutBuilderCollection()
        {
            if (_instance == null)
            {
                ISunburstPlotViewLayoutBuilder sunburstPlotViewLayoutBuilder = new _DefaultSunburstPlotViewLayoutBuilder();
                _instance = new _BuildInSunburstPlotViewLayoutBuilderCollection(new List<ISunburstPlotViewLayoutBuilder>() { sunburstPlotViewLayoutBuilder }, "");
            }

            return _instance;
        }

        public _BuildInSunburstPlotViewLayoutBuilderCollection(List<ISunburstPlotViewLayoutBuilder> objects, string type):
            base(objects, type)
        {

        }

        /// <summary>
        /// Plugins that do not implement the builder interface turn into null here.
        /// </summary>
        protected override ISunburstPlotViewLayoutBuilder _convert(IPlugin plugin)
        {
            if (plugin is ISunburstPlotViewLayoutBuilder)
            {
                return plugin as ISunburstPlotViewLayoutBuilder;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A builder that does not handle the plot view returns null and the loop moves on to the
        /// next one; reaching the end means none answered.
        /// </summary>
        public ISunburstPlotViewLayout _sunburstPlotViewLayout(ISunburstPlotView plotView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var o in _objects(options, pluginCollection))
            {
                var plotViewLayout = o.item._buildPlotViewLayout(plotView, o.option);
                if (plotViewLayout != null)
                {
                    return plotViewLayout;
                }
            }

            throw new AssertError(ErrorCode.AssertionFailed);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _DefaultSunburstPlotViewLayoutBuilder : ISunburstPlotViewLayoutBuilder, IQueryInterface
    {
        public IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This builder answers any non-null plot view with a new default layout, so while it is
        /// among the yielded builders the lookup fails only for a null view.
        /// </summary>
        public ISunburstPlotViewLayout _buildPlotViewLayout(ISunburstPlotView plotView, IConfigPluginOption option)
        {
            if (plotView != null)
            {
                return new _DefaultSunburstPlotViewLayout();
            }
            else
            {
                return null;
            }
        }
    }
}
