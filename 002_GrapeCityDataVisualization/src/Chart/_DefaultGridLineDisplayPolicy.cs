/*
 * Grid lines are shown only when the render context is not rendering labels and the axis has a
 * position other than None.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _DefaultGridLineDisplayPolicy : IGridLineDisplayPolicy
    {
        public static readonly _DefaultGridLineDisplayPolicy _defaultGridLineDisplayPolicy = new _DefaultGridLineDisplayPolicy();

        public bool _shouldDisplay(AxisPosition axisPosition, IRenderContext context)
        {
            return !context._renderLabel && axisPosition != AxisPosition.None;
        }
    }
}
