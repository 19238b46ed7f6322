using System.Dynamic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeInference;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Flow View接口
    /// </summary>
    public interface IRankflowFlowView : ILineParalleSeriesView<IRankflowNodeView>, IWithLineAspect, IWithSeriesCurves<ISeriesCurve<IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>>, IRankflowNodeView, ILineAspectSeriesCurveSegment<IRankflowNodeView>>,ILineSeriesGraphicShapeView<IRankflowNodeView>
    {
        /// <summary>
        /// 获取RankValue
        /// </summary>
        /// <returns></returns>
        int _getRankValue();

        /// <summary>
        /// 获取RankHead标签
        /// </summary>
        /// <returns></returns>
        IRankflowLabelView _getFlowHeadRankView();


        /// <summary>
        /// 获取Flow Title标签
        /// </summary>
        /// <returns></returns>
        IRankflowLabelView _getFlowTitleView();

        /// <summary>
        /// 获取RankLeft标签
        /// </summary>
        /// <returns></returns>
        IRankflowLabelView _getFlowLeftRankView();

        /// <summary>
        /// 获取RankRight标签
        /// </summary>
        /// <returns></returns>
        IRankflowLabelView _getFlowRightRankView();


        /// <summary>
        /// 遍历Node
        /// </summary>
        /// <typeparam name="TContext"></typeparam>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        void _traverseNodeView<TContext>(ITraverseCallbackWithContext<IRankflowNodeView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
