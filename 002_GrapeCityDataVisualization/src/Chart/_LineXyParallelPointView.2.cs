/*
 * Point view for parallel line plots that adds the data-point line style option on top of the
 * symbol point segment styling.
 */
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPointView : _XySymbolParallelPointView<ILineParalleSeriesView, IParallelPointData>
    {

        public _LineXyParallelPointView(ILineParalleSeriesView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel, IPointStyleBuilder pointStyleBuilder) : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder)
        {
        }

        protected override void _applySymbolPointSegmentStyle(IStyle style)
        {
            base._applySymbolPointSegmentStyle(style);
            // The line style option is applied after the base symbol styling, so it acts on a
            // style the base has already filled in.
            _OptionUtility._applyDataPointLineStyleOption(style, this._internalStyle());
        }
    }
}
