/*
 * Custom legend encoding that returns its own legend item options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 定制图例的数据编码，
    /// 一种解决图例的方式是返回这种，另外一种是自定义
    /// </summary>
    public interface ICustomLegendEncodingDefinition : ILegendEncodingDefinition
    {
        List<ILegendItemEncodingOption> _getCustomLegendItems();
    }
}
