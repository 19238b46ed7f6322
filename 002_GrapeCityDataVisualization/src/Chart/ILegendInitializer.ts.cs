namespace GrapeCity.DataVisualization.Chart
{
    // Initializer 是  LegendDataModel 的一部分
    public interface ILegendInitializer
    {
        // 会自动 重新绑定他的选项
        void _init(IPlotAreaView plotAreaView);
    }
}
