using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 系列样式选项。颜色样式、线型样式和数据点样式等。
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [__PropertyType("title", "系列样式")]
    public interface IInternalSeriesStyleOption : IInternalDataPointStyleOption, IInternalStyleOption, IOption
    {
        /// <summary>
        /// 颜色样式使用的数值字段
        /// </summary>
        string _getValueField();

        /// <summary>
        /// 颜色样式使用的数值字段
        /// </summary>
        void _setValueField(string value);

        /// <summary>
        /// 符号
        /// </summary>
        DataValueType _getKey();

        /// <summary>
        /// 符号
        /// </summary>
        void _setKey(DataValueType value);

        /// <summary>
        /// 是否自动绘制符号
        /// </summary>
        [ValidateNotAuto]
        bool? _getSymbols();

        /// <summary>
        /// 是否自动绘制符号
        /// </summary>
        void _setSymbols(bool? value);
    }
}
