/*
 * Animation cache for a sunburst point's arc geometry: center, radius, inner radius, start angle
 * and sweep, each with a getter and a matching setter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISunburstPointAnimationViewCache : IPointAnimationViewCache
    {
        IPoint _getCenter();
        void _setCenter(IPoint value);

        /// <summary>
        /// 半径
        /// </summary>
        /// <returns></returns>
        double _getRadius();
        void _setRadius(double value);

        /// <summary>
        /// 弧度0%处内半径与外半径的比值
        /// </summary>
        /// <returns></returns>
        double _getInnerRadius();
        /// <summary>
        /// Takes the same ratio that the getter returns, not an absolute length.
        /// </summary>
        void _setInnerRadius(double value);

        /// <summary>
        /// 起始角
        /// </summary>
        /// <returns></returns>
        double _getStartAngle();
        void _setStartAngle(double value);

        /// <summary>
        /// 扫描角
        /// </summary>
        /// <returns></returns>
        double _getSweepAngle();
        void _setSweepAngle(double value);
    }
}
