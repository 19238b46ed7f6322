/*
 * Builds styles for text points on a cartesian plot that also draw a symbol. Each override first
 * runs the base symbol styling and then applies the point's matching text style option on top, so
 * text settings win where both set the same property. The default color comes from the CSS default
 * style color.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
public class _TextCartesianPointWithSymbolStyleBuilder<TPointView> : _PointWithSymbolSeriesStyleBuilder<TPointView>  where TPointView : class, ITextCartesianPointView, GrapeCity.DataVisualization.Options.IWithTextStyleOption, GrapeCity.DataVisualization.Options.IWithSymbolStyleOption, IWithSeriesStyle
{
    protected override IColor _getDefaultColor(TPointView pointView)
    {
      return (IColor) _CssColor._defaultStyleColor();
    }

    protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, GrapeCity.DataVisualization.Options.ISelectionStyleOption apiSelectedStyle)
    {
      base._applyDataPointSelectedStyle(style, pointView, apiSelectedStyle);
      _OptionUtility._applyTextStyleOption(style, pointView._getSelectedTextStyleOption());
    }

    protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
    {
      base._applyDataPointUnselectedStyle(style, pointView);
      _OptionUtility._applyTextStyleOption(style, pointView._getUnselectedTextStyleOption());
    }

    protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
    {
      base._applyDataPointStyle(style, pointView);
      _OptionUtility._applyTextStyleOption(style, pointView._getTextStyleOption());
      // A null font size keeps whatever the base styling and the text option already set;
      // otherwise this value overrides both.
      string str = pointView._getTextFontSize();
      if (str == null)
        return;
      style.fontSize = str;
    }
}
}
