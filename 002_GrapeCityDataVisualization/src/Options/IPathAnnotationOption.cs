using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// path annotation option.
    /// </summary>
    public interface IPathAnnotationOption : IAnnotationOverlayOption
    {
        /// <summary>
        /// svg path.
        /// </summary>
        List<string> path { get; set; }

        /// <summary>
        /// width of bounds.
        /// </summary>
        double width { get; set; }

        /// <summary>
        /// height of bounds.
        /// </summary>
        double height { get; set; }

        /// <summary>
        /// rotate angle of path within bounds.
        /// </summary>
        double? angle { get; set; }

        /// <summary>
        /// fill type.
        /// evenodd: 使用偶奇方发计算对应的内侧和外侧
        /// nonzero: 使用非零方发计算对象的内侧和外侧
        /// </summary>
        PathFillType fillType { get; set; }
        /// <summary>
        /// line-cap property of svg path element.
        /// butt: 线段两端截断。
        /// round: 线段两端为圆弧形状。  
        /// square: 线段两端为矩形形状。
        /// </summary>
        LineCap lineCap { get; set; }
        /// <summary>
        /// line-join property of svg path element.
        /// round:交点处填平
        /// miter: 交点处延伸至二者边线外侧相交，延长的轮廓尖锋，适度角度下有效，防止线宽变化过大尖角出界
        /// bevel: 交点处填斜角
        /// </summary>
        LineJoin lineJoin { get; set; }
        /// <summary>
        /// join type to join multiply paths.
        /// 'none': the outer connect to the outer,and the inside connect to inside.the inside area will be filled.but for 'miter' option in lineJoin,nothing changed.
        /// 'outside': all outer connect to outer area.
        /// 'inside': all inside connect to inner area.
        /// </summary>
        string join { get; set; }
    }
}
