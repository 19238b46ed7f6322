using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //VisualObject : 可视对象，view有各自的数据绑定
    public interface IView : IQueryInterface
    {
        /// <summary>
        //  本视图的变换信息，相对于父视图(IView.parent)的变换信息。
        //        渲染的时候，可以先根据父视图的变换信息，定位父视图中心点，然后根据本视图的变换信息
        //        再进行变换。本属性不包括父视图继承下来的变换信息。
        /// </summary>
        IMatrix _transform { get; set; }

        //render处理
        bool _visible { get; set; }

        //0-back; 1 - shape; 2 - pointLabel;
        //这个只负责内部的zlevel，不直接决定图表上下左右顺序
        int _zLevel { get; set; }

        //zIndex的重置应该是sort action的事情
        int _zIndex { get; set; }

        /// <summary>
        /// Owner lookup is a method, while transform, visibility and z values are settable
        /// properties.
        /// </summary>
        IView _getOwnerView();

        /// <summary>
        /// 外部逻辑判断，对_visible属性进行取值
        /// </summary>
        bool _isVisible();

        /// <summary>
        /// Rendering needs both the render and the render context.
        /// </summary>
        void _render(IRender render, IRenderContext context);
    }
}
