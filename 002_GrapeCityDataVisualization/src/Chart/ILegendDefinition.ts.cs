/*
 * Legend definition tied to a plot definition, exposing legend type, visual type, title, format,
 * sort definition and option, and whether it can merge with another legend definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    // legend
    public interface ILegendDefinition : IDefinition, IWithPlotDefinition
    {
        LegendType _legendType { get;  }

        // 使用泛型，这里返回 TLegendVisualType, 但是类型擦除是使用 LegendVisualType.Itemized
        LegendVisualType _getVisualType();

        string _getTitle();
        string _getFormat();
        ISortDefinition _getSortDefinition();

        // 获取不可以修改的 选项
        ILegendOption _getLegendOption();

        bool _canMergeWith(ILegendDefinition other);
    }
}
