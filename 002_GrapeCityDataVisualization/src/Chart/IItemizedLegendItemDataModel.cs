/*
 * One item of an itemized legend. It knows its legend and title, and its option can be read,
 * replaced or applied. It also supplies builders for its label and symbol views, carries a
 * filtered flag, and lists the plot definitions in a plot area that relate to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public interface IItemizedLegendItemDataModel : IStyleLegendItem, IColorLegendItem
    {
        ILegendDataModel _legend { get; }

        List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView);

        string _title();

        ILegendItemOption _getOption();

        void _setOption(ILegendItemOption value);

        void _applyOption(ILegendItemOption option);

        ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder();

        ILegendSymbolViewBuilder _getLegendSymbolViewBuilder();

        bool _filtered { get; set; }
    }
}
