/*
 * Extends data labels with an offset, a placement, an optional bubble or balloon shape, absolute
 * and relative angles, and a center, inside or outside position.
 */
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Donut和FlippingScatter通用
    /// </summary>
    public interface IGCESDonutFlippingDataLabelOption : IDataLabelOption
    {
        string offset { get; set; }
        /// <summary>
        /// top,left,right,botom
        /// </summary>
        Placement placement { get; set; }
        /// <summary>
        /// 气球类型，Balloon时候角度范围0-360
        /// </summary>
        DataLabelShapeType? shape { get; set; }
        /// <summary>
        /// Both angle and relativeAngle are nullable, so either one can be left unset.
        /// </summary>
        double? angle { get; set; }
        double? relativeAngle { get; set; }
        AnnotationPosition position { get; set; }
        /// <summary>
        /// 指引线样式，设为显示属性时候自动绘制指引线
        /// </summary>
        IStyleOption connectingLineStyle { get; set; }
    }
}
