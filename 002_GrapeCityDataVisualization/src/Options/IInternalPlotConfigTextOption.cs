using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 图表类型标签选项。包括位置、方向、边线长度等设置。
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [__PropertyType("title", "图表类型标签")]
    public interface IInternalPlotConfigTextOption : IInternalDataLabelOption, IOption
    {
        /// <summary>
        /// 位置
        /// </summary>
        [__PropertyType(PropertyTypeKeys.Convert,"PositionJsonConvert")]
        [__DependOnDataLabelPosition]
        TextPosition? _getPosition();
        /// <summary>
        /// 位置
        /// </summary>
        void _setPosition(TextPosition? value);
        /// <summary>
        /// 标签方向
        /// </summary>
        [__PropertyType(PropertyTypeKeys.Convert, "PlacementJsonConvert")]
        [__DependOnDataLabelPlacement_plotConfigText]
        Placement _getPlacement();
        /// <summary>
        /// 标签方向
        /// </summary>
        void _setPlacement(Placement value);
        
        /// <summary>
        /// 数据点的边线长度
        /// </summary>
        [ValidateNotAuto]
        [__DependOnDataLabelPlacement_length]
        double _getOffset();
        /// <summary>
        /// 数据点的边线长度
        /// </summary>
        void _setOffset(double value);
        /// <summary>
        /// 水平边线角度
        /// </summary>
        [ValidateNotAuto]
        LinePosition _getLinePosition();
        /// <summary>
        /// 水平边线角度
        /// </summary>
        void _setLinePosition(LinePosition value);
        /// <summary>
        /// 标签最大宽度
        /// </summary>
        [ValidateNotAuto]
        double? _getMaxWidth();
        /// <summary>
        /// 标签最大宽度
        /// </summary>
        void _setMaxWidth(double? value);
        /// <summary>
        /// 角度
        /// </summary>
        [ValidateNotAuto]
        double? _getAngle();
        /// <summary>
        /// 角度
        /// </summary>
        void _setAngle(double? value);
        /// <summary>
        /// 指引线样式
        /// </summary>
        [ValidateNotAuto]
        IStyleOption _getConnectingLine();
        /// <summary>
        /// 指引线样式
        /// </summary>
        void _setConnectingLine(IStyleOption value);
    }

}
