/*
 * Data behind one legend item, combining style and color legend item roles with a title, label
 * format, related plot definitions, a settable option, a filtered flag and builders for the item's
 * label and symbol views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemDataModel : IStyleLegendItem, IColorLegendItem
    {
        // 目前仅在 分类 和 itemized 时使用
        IItemizedLegendDataModel _getIItemizedLegendDataModel();

        string _labelFormat();

        List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView);

        string _title();

        // 动态的 option, 在显示过程中需要改变
        ILegendItemOption _getOption();

        void _setOption(ILegendItemOption value);

        // set value 或者 construct 的时候就会调用, 例如set selected
        void _applyOption(ILegendItemOption option);

        ILegendItemLabelViewBuilder _getLegendItemLabelViewBuilder();
        ILegendSymbolViewBuilder _getLegendSymbolViewBuilder();

        bool _filtered { get; set; }
    }
}
