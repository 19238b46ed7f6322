namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 样式。表示指定绘制对象的样式，通过该样式，可指定绘制对象的颜色、字体等信息。
    /// </summary>
    public interface IStyle
    {
        /// <summary>
        /// 填充透明度。取值范围0-1，0表示透明，1表示不透明。
        /// </summary>
        double? fillOpacity { get; set; }

        /// <summary>
        /// 填充色。
        /// </summary>
        IColor fill { get; set; }

        /// <summary>
        /// 边框透明度。取值范围0-1，0表示透明，1表示不透明。
        /// </summary>
        double? strokeOpacity { get; set; }

        /// <summary>
        /// 边框颜色。
        /// </summary>
        IColor stroke { get; set; }

        /// <summary>
        /// 边框线宽。
        /// </summary>
        double? strokeWidth { get; set; }

        /// <summary>
        /// 边框虚线样式。
        /// </summary>
        string strokeDasharray { get; set; }

        /// <summary>
        /// 边框线宽是否随缩放改变。
        /// </summary>
        bool? scalingStroke { get; set; }

        /// <summary>
        /// 文本字体尺寸。
        /// </summary>
        string fontSize { get; set; }

        /// <summary>
        /// 文本字体名称。
        /// </summary>
        string fontFamily { get; set; }

        /// <summary>
        /// 文本字体粗细。
        /// </summary>
        string fontWeight { get; set; }

        /// <summary>
        /// 文本字体样式，表示是否倾斜。
        /// </summary>
        FontStyle? fontStyle { get; set; }

        /// <summary>
        /// 文本透明度。取值范围0-1，0表示透明，1表示不透明。（暂未使用）
        /// </summary>
        double? textOpacity { get; set; }

        /// <summary>
        /// 文本颜色。
        /// </summary>
        string textFill { get; set; }

        /// <summary>
        /// 文本上划线。（暂未使用）
        /// </summary>
        bool? textOverline { get; set; }

        /// <summary>
        /// 文本中划线。（暂未使用）
        /// </summary>
        bool? textLineThrough { get; set; }

        /// <summary>
        /// 文本下划线。（暂未使用）
        /// </summary>
        bool? textUnderline { get; set; }

        /// <summary>
        /// 文本排版方式。
        /// </summary>
        TextWritingMode? textWritingMode { get; set; }
    }
}
