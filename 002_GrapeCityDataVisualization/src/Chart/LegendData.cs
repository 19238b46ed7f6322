/*
 * Positions legend rectangles inside a container rectangle along one axis and picks legend
 * plugins. `_LegendViewLayouter` changes only each legend's `left` (horizontal) or `top`
 * (vertical) offset, in place, according to that legend view's alignment option. The two lazily
 * created collections walk the builders returned by `_objects` for the given plugin options. They
 * return the first non-null policy or initializer. The policy lookup falls back to a default
 * policy, while the initializer lookup can return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendViewLayouter : ILegendViewLayouter   
    {
        /// <summary>
        /// Container whose left/top is added to every computed offset and whose width/height is the
        /// minimum alignment span.
        /// </summary>
        IRectangle _rectangle;

        public _LegendViewLayouter(IRectangle rectangle)
        {
            _rectangle = rectangle;
        }

        /// <summary>
        /// Sets only `rect.left`; widths and vertical positions are left as they are.
        /// </summary>
        public void layoutHorizontal(List<_LegendRect> legends)
        {
            var rectangle = this._rectangle;

            // Starting from the container width means the span never shrinks below the container.
            // A legend wider than the container (margins included) widens the span for every
            // legend.
            double maxWidth = rectangle.width;

            foreach (var i in legends)
            {
                // Example: container width 200, legend width 80 with margins 5 and 5 gives max(90,
                // 200) = 200.
                maxWidth = GrapeCity.DataVisualization.TypeScript.Math.max(i.rect.width + i.margin.left + i.margin.right, maxWidth);
            }

            foreach (var i in legends)
            {
                IRectangle rect = i.rect;
                IMarginOption margin = i.margin;

                double left = 0d;

                HAlign? hAlign = i.view._option.hAlign;

                if (hAlign == null)
                {
                    // A missing alignment behaves like Left.
                    left = margin.left;
                }
                else
                {
                    switch (hAlign.Value)
                    {
                        case HAlign.Left:
                            left = margin.left;
                            break;
                        case HAlign.Center:
                            // With the numbers above: (200 - 80 - 5 - 5) / 2 = 55, then adding a
                            // container left of 10 gives 65. The left margin is not added on top
                            // of the centered offset.
                            left = (maxWidth - rect.width - margin.left - margin.right) / 2;
                            break;
                        case HAlign.Right:
                            // Same numbers: 200 - 80 - 5 = 115, so the legend's right edge sits
                            // one right margin inside the span.
                            left = (maxWidth - rect.width - margin.right);
                            break;
                    }
                }

                rect.left = left + rectangle.left;
            }
        }

        /// <summary>
        /// Vertical counterpart of `layoutHorizontal`: sets only `rect.top`, using `vAlign` and the
        /// container height.
        /// </summary>
        public void layoutVertical(List<_LegendRect> legends)
        {
            var rectangle = this._rectangle;

            double maxHeight = rectangle.height;

            foreach (var i in legends)
            {
                maxHeight = GrapeCity.DataVisualization.TypeScript.Math.max(i.rect.height + i.margin.top + i.margin.bottom, maxHeight);
            }

            foreach (var i in legends)
            {
                IRectangle rect = i.rect;
                IMarginOption margin = i.margin;

                double top = 0d;

                VAlign? vAlign = i.view._option.vAlign;

                if (vAlign == null)
                {
                    // A missing alignment behaves like Top.
                    top = margin.top;
                }
                else
                {
                    switch (vAlign.Value)
                    {
                        case VAlign.Top:
                            top = margin.top;
                            break;
                        case VAlign.Middle:
                            // Centers the rectangle inside the span left after subtracting both
                            // margins.
                            top = (maxHeight - rect.height - margin.top - margin.bottom) / 2;
                            break;
                        case VAlign.Bottom:
                            top = (maxHeight - rect.height - margin.bottom);
                            break;
                    }
                }

                rect.top = top + rectangle.top;
            }
        }
    }

    public class _BuildInLegendDataPointsPolicyBuilderCollection : _BuildInObjectCollection<ILegendDataPointsPolicyBuilder>
    {
        private static _BuildInLegendDataPointsPolicyBuilderCollection _instance;
        public const string _pluginType = "Compatible";

        /// <summary>
        /// `Synchronized` on a static method locks on the type, so concurrent first calls create
        /// one shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendDataPointsPolicyBuilderCollection _defaultBuildInLegendDataPointsPolicyBuilders()
        {
            if (_instance == null)
            {
                // Starts with no built-in builders, so any non-default policy must come from a
                // plugin.
                _instance = new _BuildInLegendDataPointsPolicyBuilderCollection(new List<ILegendDataPointsPolicyBuilder>(), _pluginType);
            }

            return _instance;
        }

        public _BuildInLegendDataPointsPolicyBuilderCollection(List<ILegendDataPointsPolicyBuilder> extractors, string pluginType)
            : base(extractors, pluginType)
        {

        }

        /// <summary>
        /// Plugins that do not implement the builder interface become null.
        /// </summary>
        protected override ILegendDataPointsPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendDataPointsPolicyBuilder)
            {
                return (ILegendDataPointsPolicyBuilder)plugin;
            }

            return null;
        }

        /// <summary>
        /// Builders are tried in `_objects` order; a builder returning null passes the decision to
        /// the next one.
        /// </summary>
        public ILegendDataPointsPolicy _dataPointsPolicy(ILegendDataModel legendDataModel, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach(var i in _objects(pluginOptions, pluginCollection))
            {
                var definition = i.item._buildDataPointsPolicy(legendDataModel);
                if (definition != null)
                    return definition;
            }

            // Used when the collection yields no builders or every builder declines.
            return _DefaultLegendDataPointsPolicy._legendDataPointsPolicy;
        }
    }

    public class _BuildInLegendInitializerBuilderCollection : _BuildInObjectCollection<ILegendInitializerBuilder>
    {
        private static _BuildInLegendInitializerBuilderCollection _instance;
        public const string _pluginType = "LegendInitializerBuilder";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendInitializerBuilderCollection _buildInLegnedInitializerBuilders()
        {
            if (_instance == null)
            {
                // `_MergedLegendInitializerBuilder` is the only built-in entry.
                _instance = new _BuildInLegendInitializerBuilderCollection(
                    new List<ILegendInitializerBuilder>() { 
                        new _MergedLegendInitializerBuilder()
                    }, 
                    _pluginType);
            }

            return _instance;
        }

        public _BuildInLegendInitializerBuilderCollection(List<ILegendInitializerBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override ILegendInitializerBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendInitializerBuilder)
            {
                return plugin as ILegendInitializerBuilder;
            }

            return null;
        }

        /// <summary>
        /// Returns the first non-null initializer, or null if every builder declines, so callers
        /// must handle null.
        /// </summary>
        public ILegendInitializer _findLegendInitializer(ILegendDataModel legend, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach(var i in _objects(pluginOptions, pluginCollection))
            {
                var initializer = i.item._buildLegendInitializer(legend);
                if (initializer != null) return initializer;
            }

            return null;
        }
    }
}
