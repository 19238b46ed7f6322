using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    ///抽象ui容器
    /// </summary>
    public interface IUIContainer : IDisposable
    {
        /// <summary>
        /// 是否已经激活
        /// </summary>
        bool _isActive();

        /// <summary>
        /// 激活UI容器
        /// </summary>
        bool _activate();

        /// <summary>
        /// 停用UI容器
        /// </summary>
        void _deactivate();
    }
}
