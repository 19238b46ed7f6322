/*
 * Extends the series-style builder for point views that also carry text style options, adding text
 * styling on top of each style the base builder applies. Each override calls the base method first
 * and then applies the matching text option (normal, selected, unselected or hover), so text
 * settings are written after the base values. Applied colors also become the text fill.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithTextSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> where TPointView : class, IPointView, GrapeCity.DataVisualization.Options.IWithTextStyleOption, IWithSeriesStyle
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            // Only a view implementing both interfaces is cast; any other view, including null,
            // raises a RuntimeError.
            if(pointView is GrapeCity.DataVisualization.Options.IWithTextStyleOption && pointView is IWithSeriesStyle)
            {
                return (TPointView)pointView;
            }
            throw new RuntimeError(ErrorCode.TypeIsNotOfSpecifiedType);
        }

        protected override void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            base._applyColor(style, color, pointView);
            _StyleUtility._applyTextFill(style, color);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointStyle(style, pointView);
            // The font size is read here but assigned last, so a non-null value takes precedence
            // over whatever the text style option sets; null leaves the option's result.
            string fontSize = pointView._getTextFontSize();
            _OptionUtility._applyTextStyleOption(style, pointView._getTextStyleOption());
            if (fontSize != null)
            {
                style.fontSize = fontSize;
            }
        }

        protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, GrapeCity.DataVisualization.Options.ISelectionStyleOption? apiSelectedStyle)
        {
            base._applyDataPointSelectedStyle(style, pointView, apiSelectedStyle);
            // The API selection style goes only to the base method; text styling for selection
            // comes from the point view itself.
            _OptionUtility._applyTextStyleOption(style, pointView._getSelectedTextStyleOption());
        }

        protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointUnselectedStyle(style, pointView);
            _OptionUtility._applyTextStyleOption(style, pointView._getUnselectedTextStyleOption());
        }

        protected override void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointHoverStyle(style, pointView);
            _OptionUtility._applyTextStyleOption(style, pointView._getHoverTextStyleOption());
        }
    }
}
