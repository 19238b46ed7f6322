/*
 * Builds the style of a curve segment from a data point view's own style options; the line variant
 * then applies line style options on the same object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CurveSegmentStylePolicy : ICurveSegmentStylePolicy
    {
        public virtual IStyle _buildCurveSegmentStyle(IPointView pointView)
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
            return style;
        }
    }

    public class _LineCurveSegmentStylePolicy:_CurveSegmentStylePolicy
    {
        public override IStyle _buildCurveSegmentStyle(IPointView pointView)
        {
            // Starts from the base result, so the general data-point options are applied first and
            // the line options second.
            var style = base._buildCurveSegmentStyle(pointView);
            _OptionUtility._applyDataPointLineStyleOption(style, pointView._internalStyle());
            return style;
        }
    }
}
