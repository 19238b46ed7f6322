/*
 * Extends the polygonal, radial and xy symbol point views with line-styled variants that add
 * data-point line styling to each symbol's segment style. All three classes follow one pattern.
 * The constructor passes the series view, point data, index and optional style builder unchanged
 * to its base. The segment-style override first lets the base fill the style, then layers the
 * line-style option from the view's internal style on top.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LinePolygonalSymbolCartesianPointView : _PolygonalSymbolCartesianPointView
    {
        /// <summary>
        /// styleBuilder defaults to null and is only handed to the base.
        /// </summary>
        public _LinePolygonalSymbolCartesianPointView(
            ICartesianSeriesView seriesView,
            ICartesianPointData data,
            int index,
            IPointStyleBuilder styleBuilder = null
        ) : base(seriesView, data, index, styleBuilder)
        {
        }


        protected override void _applySymbolPointSegmentStyle(IStyle style)
        {
            base._applySymbolPointSegmentStyle(style);

            // This runs after the base call, so any property the line option writes replaces what
            // the base set for that property.
            _OptionUtility._applyDataPointLineStyleOption(
               style,
               _internalStyle()
            );
        }
    }

    internal class _LineRadialSymbolCartesianPointView : _RadialSymbolCartesianPointView
    {
        public _LineRadialSymbolCartesianPointView(
          ICartesianSeriesView seriesView,
          ICartesianPointData data,
          int index,
          IPointStyleBuilder styleBuilder = null
        ) : base(seriesView, data, index, styleBuilder)
        {
        }

        /// <summary>
        /// Same ordering as the polygonal variant: base styling first, line option last.
        /// </summary>
        protected override void _applySymbolPointSegmentStyle(IStyle style)
        {
            base._applySymbolPointSegmentStyle(style);

            _OptionUtility._applyDataPointLineStyleOption(
               style,
               _internalStyle()
            );
        }
    }

    internal class _LineXySymbolCartesianPointView : _XySymbolCartesianPointView
    {
        public _LineXySymbolCartesianPointView(
            ICartesianSeriesView seriesView,
            ICartesianPointData data,
            int index,
            IPointStyleBuilder styleBuilder = null
        ) : base(seriesView, data, index, styleBuilder)
        {
        }

        /// <summary>
        /// Same ordering as the other two variants: base styling first, line option last.
        /// </summary>
        protected override void _applySymbolPointSegmentStyle(IStyle style)
        {
            base._applySymbolPointSegmentStyle(style);

            _OptionUtility._applyDataPointLineStyleOption(
               style,
               _internalStyle()
            );
        }
    }
}
