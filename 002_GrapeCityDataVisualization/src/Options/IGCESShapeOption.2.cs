using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// alternative data label shape.
    /// </summary>
    public interface IGCESShapeOption : IOption
    {
        /// <summary>
        /// 形状自定义文本内容。
        /// 使用 '{@label.seriesName}' 指代layout后的文本内容。
        /// 使用 '{@label.angle}' 指代layout后的标签角度。
        /// 使用 '{@label.width}' 指代layout后的标签宽度。
        /// 使用 '{@label.height}' 指代layout后的标签高度。
        /// 使用 '{@label.anchorPoint.x}','{@label.anchorPoint.y}' 指代layout后的标签position。
        /// </summary>
        string content { get; set; }

        /// <summary>
        /// 形状的变换中心，二维坐标。
        /// 变换中心所参考的坐标系（i_，_j）对应于以数据标签标记点（_x，_y）为坐标原点，
        /// 以标记点对应于与数据值在同一侧的最近轴线为j轴正方向的坐标轴。
        /// i、j轴正方向之间夹角为90°。
        /// </summary>
        List<double> labelCenter { get; set; }

        /// <summary>
        /// 形状的缩放比。长度为2，依次为高度和宽度的缩放比。
        /// </summary>
        List<double> shapeScale { get; set; }
    }
}
