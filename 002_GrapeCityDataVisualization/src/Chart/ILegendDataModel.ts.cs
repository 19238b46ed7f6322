/*
 * Legend data tied to a plot area: labels, option, definition, kind, visual type and availability,
 * plus an adopter, initialization and refresh against a plot area view, and lookup of the plot
 * views it relates to.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendDataModel : IQueryInterface
    {
        List<string> _labels { get; }
        ILegendAdopter _getLegendAdopter();
        void _init(IPlotAreaView plotAreaView);

        // 使用泛型，这里返回 TLegendVisualType, 但是类型擦除是使用 LegendVisualType.Itemized
        LegendVisualType _visualType();

        int _kind();
        ILegendOption _getOption();
        bool _getAvailable();
        ILegendDefinition _getDefinition();

        List<IPlotView> _findRelatedPlotViews(IPlotAreaView plotAreaView);

        // 重新设置相关主图
        void _refresh(IPlotAreaView plotAreaView);
    }
}
