/*
 * Declares internal contexts and callbacks. They cover a legend's plot definition, type and
 * option, and traverse contexts that carry an overlay item view, a number, or a location with hit
 * and handled flags. There are also callbacks for dates, named values and bar series text.
 */
using GrapeCity.DataVisualization.Chart;

internal interface ILegendPlotContext
{
    IPlotDefinition plotDefinition { get; }
    GrapeCity.DataVisualization.Options.LegendType legendType { get; }
    GrapeCity.DataVisualization.Options.ILegendOption legendOption { get; }
}

internal delegate void DateCallback(GrapeCity.DataVisualization.TypeScript.Date date);

/// <summary>
/// Takes a DateCallback to invoke, rather than a date.
/// </summary>
internal delegate void DateCallbackHandler(DateCallback callback);

internal delegate void NamedValueCallback<T>(T value, string name);

/// <summary>
/// Builds a bar series' text from its plot view and series data.
/// </summary>
internal delegate string BarSeriesTextCallback(IBarCartesianPlotView view, ICartesianSeriesData seriesData);

internal interface IOverlayItemViewTraverseContext<TView> : ITraverseContext where TView : class, IOverlayItemView
{
    TView itemView { get; set; }
}

internal interface INumberTraverseContext : ITraverseContext
{
    double value { get; set; }
}

internal interface ILocationTraverseContext : ITraverseContext
{
    bool hit { get; set; }
    bool handled { get; set; }
    IXyLocation location { get; set; }
}
