/*
 * Pairs a layout encoding option with the plot options that belong to it. The namespace block
 * declares nothing, so this class sits in the global namespace.
 */
#pragma warning disable CS0008
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
}

class plotOptionListItem
{
    private GrapeCity.DataVisualization.Options.ILayoutEncodingOption _layout;
    private List<GrapeCity.DataVisualization.Options.IPlotOption> _plotOptions;

    public plotOptionListItem(GrapeCity.DataVisualization.Options.ILayoutEncodingOption layout, List<GrapeCity.DataVisualization.Options.IPlotOption> plotOptions)
    {
        this.layout = layout;
        this.plotOptions = plotOptions;
    }

    /// <summary>
    /// A public setter, so the layout can be replaced after construction.
    /// </summary>
    public GrapeCity.DataVisualization.Options.ILayoutEncodingOption layout
    {
        get
        {
            return this._layout;
        }

        set
        {
            this._layout = value;
        }
    }

    /// <summary>
    /// A private setter, so the list reference is fixed by the constructor, although the list's
    /// contents can still change.
    /// </summary>
    public List<GrapeCity.DataVisualization.Options.IPlotOption> plotOptions
    {
        get
        {
            return this._plotOptions;
        }

        private set
        {
            this._plotOptions = value;
        }
    }
}
