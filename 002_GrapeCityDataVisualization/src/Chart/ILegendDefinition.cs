/*
 * Defines a legend for a plot through its legend type, visual type, title, optional format,
 * optional sort definition and option. It redeclares the plot definition getter with new and
 * checks whether it can be merged with another legend definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendDefinition : IDefinition, IWithPluginObjectBuilder, IWithPlotDefinition
    {
        LegendType _legendType { get; }

        new IPlotDefinition _getPlotDefinition();

        _LegendVisualType _getVisualType();

        string _getTitle();

        string? _getFormat();

        ISortDefinition? _getSortDefinition();

        ILegendOption _getLegendOption();

        bool _canMergeWith(ILegendDefinition other);
    }
}
