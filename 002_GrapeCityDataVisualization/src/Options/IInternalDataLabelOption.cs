namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 数据标签选项。
    /// </summary>
    public interface IInternalDataLabelOption : IOption
    {
        /// <summary>
        /// 作用范围
        /// </summary>
        string _getScope();

        /// <summary>
        /// 作用范围
        /// </summary>
        void _setScope(string value);

        /// <summary>
        /// 模板
        /// </summary>
        string _getTemplate();

        /// <summary>
        /// 模板
        /// </summary>
        void _setTemplate(string value);

        /// <summary>
        /// 格式
        /// </summary>
        IFormatOption _getFormat();

        /// <summary>
        /// 格式
        /// </summary>
        void _setFormat(IFormatOption value);

        /// <summary>
        /// 重叠标签
        /// </summary>
        OverlappingLabels _getOverlappingLabels();

        /// <summary>
        /// 重叠标签
        /// </summary>
        void _setOverlappingLabels(OverlappingLabels value);

        /// <summary>
        /// 样式
        /// </summary>
        IStyleOption _getStyle();

        /// <summary>
        /// 样式
        /// </summary>
        void _setStyle(IStyleOption value);

        /// <summary>
        /// 文本样式
        /// </summary>
        ITextStyleOption _getTextStyle();

        /// <summary>
        /// 文本样式
        /// </summary>
        void _setTextStyle(ITextStyleOption value);
    }
}
