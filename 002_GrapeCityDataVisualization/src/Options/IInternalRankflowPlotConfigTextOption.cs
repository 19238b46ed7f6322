using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 排名变迁图标签选项。包括位置、方向、边线长度等设置。
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [__PropertyType("title", "排名变迁图标签")]
    public interface IInternalRankflowPlotConfigTextOption : IInternalPlotConfigTextOption
    {
        /// <summary>
        /// 标签最大水平宽度
        /// </summary>
        double? _getWidth();

        /// <summary>
        /// 标签最大水平宽度
        /// </summary>
        void _setWidth(double? value);

        /// <summary>
        /// 标签最大垂直高度
        /// </summary>
        double? _getHeight();

        /// <summary>
        /// 标签最大垂直高度
        /// </summary>
        void _setHeight(double? value);

        /// <summary>
        /// 绘制排名空数据图层标签
        /// </summary>
        bool _getShowNullRankflowLabel();

        /// <summary>
        /// 绘制排名空数据图层标签
        /// </summary>
        void _setShowNullRankflowLabel(bool value);
    }
}
