/*
 * Extends the series-level point styling for points that show text. The resolved color also
 * becomes the text fill. Text options and an optional font size are added after the base
 * data-point style, and each state hook applies its own text option after the base state styling
 * has run.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithTextSeriesStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> 
        where TPointView : class, IPointView, IWithTextStyleOption, IWithSeriesStyle
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithTextStyleOption && pointView is IWithSeriesStyle)
                return (TPointView)pointView;

            throw new RuntimeError(ErrorCode.WrongFormatForPointView);
        }

        protected override void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            // The base color handling runs first; the same color is then also set as the text
            // fill.
            base._applyColor(style, color, pointView);
            _StyleUtility._applyTextFill(style, color);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointStyle(style, pointView);

            // Text options are applied after the base priority-driven data-point style.
            _OptionUtility._applyTextStyleOption(style, pointView._getTextStyleOption());

            // A font size is applied only when one is set. A null size leaves the style's existing
            // fontSize unchanged.
            var fontSize = pointView._getTextFontSize();
            if (fontSize != null)
                style.fontSize = fontSize;
        }

        protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            base._applyDataPointSelectedStyle(style, pointView, apiSelectedStyle);
            // The selected text option is applied after the base selected styling, which receives
            // the caller's selection style.
            _OptionUtility._applyTextStyleOption(style, pointView._getSelectedTextStyleOption());
        }
        protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointUnselectedStyle(style, pointView);
            // The unselected text option is applied after the base unselected styling.
            _OptionUtility._applyTextStyleOption(style, pointView._getUnselectedTextStyleOption());
        }

        protected override void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointHoverStyle(style, pointView);
            // The hover text option is applied after the base hover styling.
            _OptionUtility._applyTextStyleOption(style, pointView._getHoverTextStyleOption());
        }
    }
}
