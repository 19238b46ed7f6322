using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 平台四边形样式选项。外观设置包括四边形边框等选项。
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [__PropertyType("title", "四边形样式")]
    public interface IInternalQuadrangleStyleOption : IInternalStyleOption, IOption
    {
        /// <summary>
        /// 左边边线
        /// </summary>
        [ValidateNotAuto]
        IStyleOption _getLeftBorder();

        /// <summary>
        /// 左边边线
        /// </summary>
        void _setLeftBorder(IStyleOption value);
        /// <summary>
        /// 顶边边线
        /// </summary>
        [ValidateNotAuto]
        IStyleOption _getTopBorder();

        /// <summary>
        /// 顶边边线
        /// </summary>
        void _setTopBorder(IStyleOption value);
        /// <summary>
        /// 右边边线
        /// </summary>
        [ValidateNotAuto]
        IStyleOption _getRightBorder();

        /// <summary>
        /// 右边边线
        /// </summary>
        void _setRightBorder(IStyleOption value);
        /// <summary>
        /// 底边边线
        /// </summary>
        [ValidateNotAuto]
        IStyleOption _getBottomBorder();

        /// <summary>
        /// 底边边线
        /// </summary>
        void _setBottomBorder(IStyleOption value);
    }
}
