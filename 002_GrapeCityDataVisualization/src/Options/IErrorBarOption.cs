/*
 * Configures error bar overlays: how the error is measured, the direction, orientation, end caps,
 * style and label, and the fields, aggregation, detail level and keys they work over.
 * IErrorValueOption supplies explicit positive and negative amounts.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IErrorBarOption : IOverlayOption
    {
        /// <summary>
        /// 误差线形状的样式
        /// </summary>
        IStyleOption style { get; set; }

        string label { get; set; }

        /// <summary>
        /// 是否绘制水平端盖线；只有在绘制误差线的水平线绘制有效。
        /// </summary>
        bool endCap { get; set; }

        /// <summary>
        /// 误差线单位值类型(一般用于验证数据);
        /// </summary>
        ErrorBarErrorType errorType { get; set; }
        /// <summary>
        /// 误差线方向
        /// </summary>
        ErrorBarDirection direction { get; set; }
        /// <summary>
        /// 误差线展示样式,默认auto方向取误差类型的类型，水平时候错误值以为纵坐标字段，如果错误值字段与纵坐标字段重合则为竖直，其他情况取水平
        /// </summary>
        ErrorBarOrientation orientation { get; set; }

        /// <summary>
        /// 误差线误差百分比值，取值范围[0,1]
        /// </summary>
        double? value { get; set; }

        /// <summary>
        /// 误差线值字段(一般用于计算误差线); value错误类型percentage时,利用此字段求平均值，field为数值字段,根据aggregate计算得到的值;
        /// </summary>
        List<string> field { get; set; }
        /// <summary>
        /// detailLevel chooses group, total or trellis, and detailKey lists the data values at that
        /// level.
        /// </summary>
        DetailLevel detailLevel { get; set; }
        List<DataValueType> detailKey { get; set; }
        /// <summary>
        /// Explicit error amounts, one IErrorValueOption for each entry.
        /// </summary>
        List<IErrorValueOption> errorValues { get; set; }

        /// <summary>
        /// A single field name, unlike the field list above.
        /// </summary>
        string errorField { get; set; }
        Aggregate aggregate { get; set; }
    }

    /// <summary>
    /// Holds nullable positive and negative error amounts, so either side can be left unset.
    /// </summary>
    public interface IErrorValueOption : IOption
    {
        double? positive { get; set; }
        double? negative { get; set; }
    }
}
