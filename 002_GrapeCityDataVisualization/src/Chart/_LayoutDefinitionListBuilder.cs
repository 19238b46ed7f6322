/*
 * Splits a list of plot options into runs that share a layout encoding type, and builds one layout
 * definition per run with the built-in layout builders. Null options are skipped. Options without
 * a layout encoding join the current run. If no run is produced, a single plot-list layout with no
 * plots is returned.
 */
using System.Collections.Generic;
using System.Linq;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LayoutDefinitionListBuilder

    {
        

        /// <summary>
        /// Only neighbouring options merge. For example, types X, X, Y, X give three groups: [X,
        /// X], [Y] and [X]. Order is kept both inside and across groups.
        /// </summary>
        public List<ILayoutDefinition> _buildLayoutDefinitions(ILayoutListDefinition definition, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
        {
            var currentItem = new _LayoutPlotGroup(null, new List<IPlotOption>());
            var totalItems = new List<_LayoutPlotGroup>();

            foreach (var plotOption in plotOptions)
            {
                if(plotOption is null) {
					continue;
				}

                var layoutEncoding = plotOption.encodings?.layout;
                if(layoutEncoding is null)
                {
                    // An option without a layout that comes before any typed option gives the
                    // group a default layout encoding. Later typed options are compared against
                    // that default's type.
                    if(currentItem.layout is null)
                    {
                        currentItem.layout = new _LayoutEncodingOption(null, null);
                    }
                    currentItem.plotOptions.push(plotOption);
                }
                else 
                {
                    // The current group's layout can only still be null here for the first
                    // non-null option, and that option's layout is adopted.
                    if(currentItem.layout is null)
                    {
                        currentItem.layout = layoutEncoding;
                        currentItem.plotOptions.push(plotOption);
                    } 
                    else 
                    {
                        // A change of type closes the current group and starts a new group with
                        // this option's layout.
                        if(currentItem.layout.type != layoutEncoding.type) 
                        {
                            totalItems.push(currentItem);
                            currentItem = new _LayoutPlotGroup(layoutEncoding, new List<IPlotOption>());
                            currentItem.plotOptions.push(plotOption);
                        }
                        else 
                        {
                            currentItem.plotOptions.push(plotOption);
                        }
                    }
                }
            }

            // The layout is non-null once at least one non-null option was seen, so an empty or
            // all-null input adds no group.
            if(currentItem.layout != null) {
                totalItems.push(currentItem);
            }

            var layoutDefinitions = new List<ILayoutDefinition>();
            foreach(var item in totalItems) 
            {
                // Each group gets its own new, empty plugin option list.
                var pluginOptions = new List<IConfigPluginOption>();
                layoutDefinitions.push(_BuildInLayoutDefinitionBuilderCollection._defaultBuildInLayoutBuilders()._layoutDefinition(definition, item.layout, item.plotOptions, axisOptions, pluginOptions));
            }

            // The fallback replaces the plot options with an empty list, so the single plot-list
            // layout holds no plots.
            if(layoutDefinitions.Count <= 0)
            {
                plotOptions = new List<IPlotOption>();
                layoutDefinitions.push(new _PlotListLayoutDefinition(definition, plotOptions, axisOptions, null));
            }

            return layoutDefinitions;
        }

        
        /// <summary>
        /// A shared instance. The builder has no fields, so it can be reused across calls.
        /// </summary>
        public static readonly _LayoutDefinitionListBuilder __layoutDefinitionListBuilder = new _LayoutDefinitionListBuilder();
    }

    /// <summary>
    /// One run of plot options together with the layout encoding that decides its type.
    /// </summary>
    internal class _LayoutPlotGroup
    {
        public _LayoutPlotGroup(ILayoutEncodingOption layout, List<IPlotOption> plotOptions)
        {
            this.layout = layout;
            this.plotOptions = plotOptions;
        }

        public ILayoutEncodingOption layout { get; set; }

        public List<IPlotOption> plotOptions { get; private set; }
    }
}
