using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    // IInnerPlotAreaLayoutingBuilder 对象用来构造IInnerPlotAreaLayouting对象
    public interface IInnerPlotAreaLayoutingBuilder : IQueryInterface
    {
        // 用来构造 IInnerPlotAreaLayouting 对象
        IInnerPlotAreaLayouting buildInnterPlotAreaLayouting(IConfigPluginOption pluginOption);
    }
}
