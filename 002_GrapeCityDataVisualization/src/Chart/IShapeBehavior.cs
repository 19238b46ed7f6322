namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Adds a stroke-only hit test and a shape intersection test to the plain contains test.
    /// </summary>
    internal interface IShapeBehavior : IQueryInterface, IWithContains
    {
        /// <summary>
        /// 在笔画宽度内搜索
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        bool _containsInStroke(IPoint point);

        /// <summary>
        /// 形体与形状是否相交
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        bool _intersectsWith(IShape other);
    }
}
