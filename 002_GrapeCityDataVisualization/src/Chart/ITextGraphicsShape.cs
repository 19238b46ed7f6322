namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The edges describe the unrotated text box, so a rotated label's drawn area can differ from
    /// them.
    /// </summary>
    public interface ITextGraphicsShape : IGraphicsShape, IWithContains
    {
        string _getText();

        /// <summary>
        /// 文本矩形区域，未计算旋转
        /// </summary>
        double _getLeft();

        /// <summary>
        /// 文本矩形区域，未计算旋转
        /// </summary>
        double _getRight();

        /// <summary>
        /// 文本矩形区域，未计算旋转
        /// </summary>
        double _getTop();

        /// <summary>
        /// 文本矩形区域，未计算旋转
        /// </summary>
        double _getBottom();

        double _getWidth();

        double _getHeight();
    }
}
