namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// bottomWidth, topWidth and neckHeight sit beside funnelType. They are nullable, so unset is
    /// distinct from zero.
    /// </summary>
    public interface IBarOption : IOption
    {
        double? bottomWidth { get; set; }
        double? topWidth { get; set; }
        double? neckHeight { get; set; }
        /// <summary>
        /// 宽度
        /// <para>
        /// 默认使用值为触电半径
        /// </para>
        /// </summary>
        double? width { get; set; }
        /// <summary>
        /// 重叠度
        /// <para>
        /// 默认使用值为触电半径
        /// </para>
        /// </summary>
        double? overlap { get; set; }
        IBorderRadiusOption borderRadius { get; set; }
        FunnelType funnelType { get; set; }
    }
}
