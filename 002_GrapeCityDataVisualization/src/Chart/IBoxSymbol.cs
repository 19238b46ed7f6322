namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 矩形符号接口
    /// </summary>
    public interface IBoxSymbol : ISymbol
    {
        /// <summary>
        /// 符号的矩形
        /// </summary>
        IRectangleShape box { get; }
    }
}
