/*
 * Style builder for text cartesian point views. It keeps the point-with-text base behaviour and
 * only takes its default color from _CssColor._defaultStyleColor().
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointStyleBuilder<TPointView> : _PointWithTextSeriesStyleBuilder<TPointView>
        where TPointView : class, ITextCartesianPointView, Options.IWithTextStyleOption, IWithSeriesStyle
    {
        protected override IColor _getDefaultColor(TPointView pointView)
        {
            return _CssColor._defaultStyleColor();
        }
        public _TextCartesianPointStyleBuilder()
        {
        }
    }
}
