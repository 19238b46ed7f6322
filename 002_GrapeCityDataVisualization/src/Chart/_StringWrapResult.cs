namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    /// <summary>
    /// 换行结果数据
    /// </summary>
    public class _StringWrapResult : IStringWrapResult
    {
        /// <summary>
        /// 属性，换行结果集合
        /// </summary>
        public List<string> lines { get; private set; }
        /// <summary>
        /// 属性，是否能换行
        /// </summary>
        public bool canWrap { get; private set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lines">换行结果集合</param>
        /// <param name="canWrap">是否能换行</param>
        public _StringWrapResult(List<string> lines, bool canWrap)
        {
            this.lines = lines;
            this.canWrap = canWrap;
        }
    }
}
