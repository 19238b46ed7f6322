namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// CSS径向渐变（圆形和椭圆）的最终形状以渐变图像渐变中心为中心，从渐变中心向外扩散。
    /// 可以在&lt;radial-size&gt;中关键字的形状设置为圆形或椭圆形，
    /// </summary>
    public enum GradientExtentKeyword
    {
        /// <summary>
        /// 渐变线的中点与离其最近的边线相交。
        /// </summary>
        ClosestSide = 0,
        /// <summary>
        /// 渐变线的中点与离其最近的角相交。
        /// </summary>
        ClosestCorner = 1,
        /// <summary>
        /// 渐变线的中点与离其最远的边线相交。
        /// </summary>
        FarthestSide = 2,
        /// <summary>
        /// 渐变线的中点与离其最远的角相交。
        /// </summary>
        FarthestCorner = 3,
    }
}
