/*
 * Limits a view size horizontally or vertically for a layout view, given an optional width or
 * height.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //如果是按宽度*高度进行布局的，可能需要等比进行缩放，但bodyview的空间其实是有限的。如果没有进行约束，label view可能会超出bodyview范围。
    //为了解决这个问题,进行等比缩放以后的宽度和高度,但不能绕过ViewSizePolicy的检查.
    public interface IViewSizePolicy
    {
        /// <summary>
        /// The width argument is nullable, so a policy can be asked without an explicit width; the
        /// vertical method handles height the same way.
        /// </summary>
        double horizontalViewSize(double viewSize, ILayoutView layoutView, double? width);
        double verticalViewSize(double viewSize, ILayoutView layoutView, double? height);
    }
}
