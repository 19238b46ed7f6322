// Copies kept out of the build, moved unchanged from _gc_dv_chart.cs: the built copies stand in other files.
#pragma warning disable CS0008
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Drawing;
    using GrapeCity.DataVisualization.Mathematical;
    using GrapeCity.DataVisualization.Mathematical.Structures;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _LayoutDefinitionListBuilder
    {
        public static readonly _LayoutDefinitionListBuilder __layoutDefinitionListBuilder = new _LayoutDefinitionListBuilder();

        /// <summary>
        /// Splits plotOptions into runs of neighbouring options that share a layout type, keeping
        /// the input order, and builds one layout definition per run. Example: A with layout X, B
        /// with no layout, then C and D with layout Y give the runs {A, B} under X and {C, D} under
        /// Y.
        /// </summary>
        public List<ILayoutDefinition> _buildLayoutDefinitions(ILayoutListDefinition definition, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions)
        {
            List<plotOptionListItem> plotOptionListArray = new List<plotOptionListItem>();
            plotOptionListItem item = new plotOptionListItem(null, new List<IPlotOption>());
            foreach (IPlotOption plotOption in plotOptions)
            {
                // Null entries are skipped; they never open or close a run.
                if (plotOption != null)
                {
                    ILayoutEncodingOption layoutEncoding = plotOption.encodings != null ? plotOption.encodings.layout : null;
                    if (layoutEncoding == null)
                    {
                        // An option without a layout encoding joins the current run, whatever that
                        // run's type. If the run has no layout yet, it first gets a default
                        // _LayoutEncodingOption built from null values.
                        if (item.layout == null)
                        {
                            item.layout = new _LayoutEncodingOption(default(JsonElement?), default(bool?));
                        }

                        item.plotOptions.push(plotOption);
                    }
                    else
                    {
                        if (item.layout == null)
                        {
                            item.layout = layoutEncoding;
                            item.plotOptions.push(plotOption);
                        }
                        else
                        {
                            // Runs are compared by type only. Options with different layout
                            // settings of the same type share a run, and the run keeps the first
                            // option's layout.
                            if (item.layout.type == layoutEncoding.type)
                            {
                                item.plotOptions.push(plotOption);
                            }
                            else
                            {
                                // A different type closes the current run and starts a new one
                                // with this option's layout.
                                plotOptionListArray.push(item);
                                item = new plotOptionListItem(layoutEncoding, new List<IPlotOption>());
                                item.plotOptions.push(plotOption);
                            }
                        }
                    }
                }
            }

            // The last run is kept once any non-null option has been seen, because each such
            // option sets a layout. Empty or all-null input leaves no runs.
            if (item.layout != null)
            {
                plotOptionListArray.push(item);
            }

            List<ILayoutDefinition> layoutDefinitions = new List<ILayoutDefinition>();
            {
                foreach (plotOptionListItem plotOptionListItem in plotOptionListArray)
                {
                    // Each run is built with a new, empty plugin option list.
                    List<IConfigPluginOption> configPluginOptions = new List<IConfigPluginOption>();
                    layoutDefinitions.push(_BuildInLayoutDefinitionBuilderCollection._defaultBuildInLayoutBuilders()._layoutDefinition(definition, plotOptionListItem.layout, plotOptionListItem.plotOptions, axisOptions, configPluginOptions));
                }
                // With no runs, a single _PlotListLayoutDefinition with an empty plot list is
                // returned, so callers always get at least one definition. Reassigning plotOptions
                // changes only this method's local reference.
                if (layoutDefinitions.Count <= 0)
                {
                    plotOptions = new List<IPlotOption>();
                    layoutDefinitions.push(new _PlotListLayoutDefinition(definition, plotOptions, axisOptions, null));
                }

                return layoutDefinitions;
            }
        }
    }
}
