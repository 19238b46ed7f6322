using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// RankflowPlot的Definition
    /// </summary>
    public interface IRankflowPlotDefinition : IParallelPlotDefinition, IWithSwapAxes, IWithCurveSegmentStylePolicy
    {
        /// <summary>
        /// 获取RankflowOption
        /// </summary>
        /// <returns></returns>
        IRankflowOption _getRankflowOption();


        /// <summary>
        /// 获取默认Title模板
        /// </summary>
        /// <returns></returns>
        string _getDefaultTitleTempalte();


        /// <summary>
        /// 获取默认Rank模板
        /// </summary>
        /// <returns></returns>
        string _getDefaultRankTempalte();
    }
}
