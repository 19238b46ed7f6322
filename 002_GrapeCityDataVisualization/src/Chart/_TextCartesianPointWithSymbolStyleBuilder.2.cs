/*
 * Styles text points that carry a symbol by building on the symbol-series style builder. Each
 * style hook first runs the base symbol styling and then applies the matching text style option,
 * either plain, selected or unselected. Because the text options come second, they win wherever
 * they set the same style properties as the base. The default color ignores the point and comes
 * from the CSS default style color.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.TypeScriptModel;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointWithSymbolStyleBuilder<TPointView> : _PointWithSymbolSeriesStyleBuilder<TPointView> where TPointView : class, ITextCartesianPointView, IWithTextStyleOption, IWithSymbolStyleOption, IWithSeriesStyle
    {
        protected override IColor _getDefaultColor(TPointView pointView)
        {
            return _CssColor._defaultStyleColor();
        }

        protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            base._applyDataPointSelectedStyle(style, pointView, apiSelectedStyle);
            _OptionUtility._applyTextStyleOption(style, pointView._getSelectedTextStyleOption());
        }

        protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointUnselectedStyle(style, pointView);
            _OptionUtility._applyTextStyleOption(style, pointView._getUnselectedTextStyleOption());
        }

        /// <summary>
        /// The font size is applied after the text style option, so a non-null size overrides any
        /// font size that option set. A null size leaves the earlier value in place.
        /// </summary>
        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            base._applyDataPointStyle(style, pointView);
            _OptionUtility._applyTextStyleOption(style, pointView._getTextStyleOption());
            var fontSize = pointView._getTextFontSize();
            if (fontSize != null)
            {
                style.fontSize = fontSize;
            }
        }
    }
}
