/*
 * Builds the style for one curve segment from a point view's internal style: the base policy
 * applies the data-point style options to a fresh style, and the line variant then adds the line
 * style options on top.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CurveSegmentStylePolicy : ICurveSegmentStylePolicy
    {
        public virtual IStyle _buildCurveSegmentStyle(IPointView pointView)
        {
            IStyle outputStyle = _StyleUtility._buildStyle();

            _OptionUtility._applyDataPointStyleOption(outputStyle, pointView._internalStyle());

            return outputStyle;
        }
    }

    public class _LineCurveSegmentStylePolicy : _CurveSegmentStylePolicy
    {
        public override IStyle _buildCurveSegmentStyle(IPointView pointView)
        {
            IStyle outputStyle = base._buildCurveSegmentStyle(pointView);

            _OptionUtility._applyDataPointLineStyleOption(outputStyle, pointView._internalStyle());

            return outputStyle;
        }
    }
}
