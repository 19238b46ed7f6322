using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The data behind one legend: its labels, option, definition, visual type and numeric kind,
    /// plus an adopter. It is initialized and refreshed against a plot area view, and can find the
    /// plot views related to it.
    /// </summary>
    public interface ILegendDataModel : IQueryInterface
    {
        List<string> _labels { get; }

        ILegendAdopter _getLegendAdopter();

        void _init(IPlotAreaView plotAreaView);

        _LegendVisualType _visualType();

        int _kind();

        ILegendOption _getLegendOption();

        bool _getAvailable();

        ILegendDefinition _getDefinition();

        List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView);

        void _refresh(IPlotAreaView plotAreaView);
    }
}
