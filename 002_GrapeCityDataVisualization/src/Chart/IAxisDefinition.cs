/*
 * Declares an axis definition holding its option, plugin collection and orientation, plus default
 * title and label paddings.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDefinition : IQueryInterface
    {
        IAxisOption _option { get; }

        PluginCollection _pluginCollection { get; }

        Orientation _orientation { get; }

        double _getDefaultTitlePadding();

        double _getDefaultLabelPadding();
    }
}
