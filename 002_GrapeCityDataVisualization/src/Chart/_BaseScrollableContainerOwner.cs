namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 滚动条容器持有者基类
    /// </summary>
    /// <typeparam name="TOwner">滚动条容器持有者</typeparam>
    public abstract class _BaseScrollableContainerOwner<TOwner>: IScrollableContainerOwner
    {
        /// <summary>
        /// 滚动条容器
        /// </summary>
        private IScrollableContainer _scrollableContainer;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner">滚动条容器持有者</param>
        /// <param name="horizontalScrollbarVisible">是否显示水平滚动条</param>
        /// <param name="verticalScrollbarVisible">是否显示垂直滚动条</param>
        public _BaseScrollableContainerOwner(TOwner owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            this._owner = owner;
            this._scrollableContainer = this._createScrollableContainer(horizontalScrollbarVisible, verticalScrollbarVisible);
        }

        /// <summary>
        /// 滚动条容器持有者
        /// </summary>
        protected readonly TOwner _owner;

        /// <summary>
        /// 创建滚动条容器
        /// </summary>
        /// <param name="horizontalScrollbarVisible">是否显示水平滚动条</param>
        /// <param name="verticalScrollbarVisible">是否显示垂直滚动条</param>
        /// <returns>滚动条容器</returns>
        protected abstract IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible);

        /// <summary>
        /// 滚动指定距离
        /// </summary>
        /// <param name="x">水平方向</param>
        /// <param name="y">垂直方向</param>
        public abstract void _scrollTo(double x, double y);

        /// <summary>
        /// 释放资源
        /// </summary>
        public void dispose()
        {
            if (this._scrollableContainer != null)
            {
                this._scrollableContainer.dispose();
                this._scrollableContainer = null;
            }
        }
    }
}
