/*
 * The data for one legend item, combining style and color legend capabilities. It refers to its
 * itemized legend data model and has a label format, a title and related plot definitions. It
 * holds an option that can be set or applied and a filtered flag. It also supplies the builders
 * for its label view and symbol view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemDataModel :
        IStyleLegendItem,
        IColorLegendItem
    {
        IItemizedLegendDataModel _getIItemizedLegendDataModel();

        string _labelFormat();

        List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView);

        string _title();

        ILegendItemOption _getLegendItemOption();

        void _setOption(ILegendItemOption value);

        void _applyOption(ILegendItemOption option);

        bool _filtered { get; set; }

        ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder();

        ILegendSymbolViewBuilder _getLegendSymbolViewBuilder();
    }
}
