using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A rank-flow label view. It is measured with a suggested size first and then laid out in a
    /// rectangle that the render context accompanies. It also carries the overlap-label and
    /// hit-test contracts of its base interfaces, and its text and text option can be read back.
    /// </summary>
    public interface IRankflowLabelView : IOverlapLabelView, IViewWithHitTest
    {
        /// <summary>
        /// 测量Label尺寸
        /// </summary>
        /// <param name="render">渲染器</param>
        /// <param name="suggestedSize">建议的尺寸</param>
        /// <returns>标签尺寸的测量结果</returns>
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        /// <summary>
        /// Label矩形布局
        /// </summary>
        /// <param name="render">render</param>
        /// <param name="rectangle">布局的矩形</param>
        /// <param name="context">上下文</param>
        void _layout(IRender render,IRectangle rectangle, IRenderContext context);


        /// <summary>
        /// Rank文本容器
        /// </summary>
        /// <returns></returns>
        ITextView _getTextView();



        /// <summary>
        /// 获取文本配置项
        /// </summary>
        /// <returns></returns>
        IRankflowPlotConfigTextOption _getTextOption();
    }


    /// <summary>
    /// IRankflowLabelView布局策略
    /// </summary>
    public interface IRankflowLabelViewLayoutPolicy
    { 
        /// <summary>
        /// 布局RankflowLabelView
        /// </summary>
        /// <param name="render">渲染器</param>
        /// <param name="rectangle">布局矩形</param>
        /// <param name="context">上下文</param>
        /// <param name="labelView">布局的标签View</param>
        /// <param name="labelSize">布局的标签的尺寸</param>
        void _layoutRankflowLableView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowLabelView labelView,ISize labelSize);
    }
}
