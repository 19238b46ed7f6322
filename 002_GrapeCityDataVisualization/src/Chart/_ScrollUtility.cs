namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 滚动条工具类
    /// </summary>
    public class _ScrollUtility 
    {
        /// <summary>
        /// 构建滚动条容器
        /// </summary>
        /// <param name="owner">滚动条容器持有者</param>
        /// <param name="dvView">图形视图</param>
        /// <param name="hitTestRectangle">点击测试矩形区域（单位px）</param>
        /// <param name="viewPortRectangle">视图区域（单位px）</param>
        /// <param name="logicSize">逻辑大小（单位mm）</param>
        /// <param name="horizontalScrollbarVisible">是否显示横向滚动条</param>
        /// <param name="verticalScrollbarVisible">是否显示纵向滚动条</param>
        /// <returns>滚动条容器</returns>
        public static IScrollableContainer _buildScrollableContainer(IScrollableContainerOwner owner, IDvView dvView, IRectangle hitTestRectangle, IRectangle viewPortRectangle, ISize logicSize, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            return null;
        }

        /// <summary>
        /// 构建带偏移的画布滚动条容器
        /// </summary>
        /// <param name="owner">滚动条容器持有者</param>
        /// <param name="dvView">图形视图</param>
        /// <param name="hitTestRectangle">点击测试矩形区域（单位px）</param>
        /// <param name="viewPortRectangle">视图区域（单位px）</param>
        /// <param name="logicSize">逻辑大小（单位mm）</param>
        /// <param name="horizontalScrollbarVisible">是否显示横向滚动条</param>
        /// <param name="verticalScrollbarVisible">是否显示纵向滚动条</param>
        /// <param name="horizontalScrollbarOffset">横向滚动条偏移</param>
        /// <param name="verticalScrollbarOffset">纵向滚动条偏移</param>
        /// <returns>滚动条容器</returns>
        public static IScrollableContainer _buildScrollableContainerWithOffsetScrollbars(IScrollableContainerOwner owner, IDvView dvView, IRectangle hitTestRectangle, IRectangle viewPortRectangle, ISize logicSize, bool horizontalScrollbarVisible, bool verticalScrollbarVisible, double horizontalScrollbarOffset, double verticalScrollbarOffset)
        {
            return null;
        }
    }
}
