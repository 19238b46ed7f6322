/*
 * Draws radial bar labels in rising order of their bar's sweep angle, so labels of wider bars are
 * drawn later. It reorders the list it is given, then leaves drawing to the base loop.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialBarDataLabelsRender : _DataLabelsRender
    {
        private void _sortDataLabels(List<IDataLabelView> labels)
        {
            // Each label must be a point label over a radial bar point view. A negative difference
            // puts a first: sweeps of 30 and 90 give -60, so the 30 label comes first.
            labels.sort((a, b) =>
            {
                var dataPointLabelView_a = a as IDataPointLabelView;
                var dataPointLabelView_b = b as IDataPointLabelView;

                var barValuePointView_a = dataPointLabelView_a._getPointView() as IBarRadialCartesianPointView;
                var barValuePointView_b = dataPointLabelView_b._getPointView() as IBarRadialCartesianPointView;

                return barValuePointView_a._getSweepAngle() - barValuePointView_b._getSweepAngle();
            });
        }

        public override void _render(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            _sortDataLabels(labels);

            base._render(render, labels, context);

            // Clears any clip rectangle left on the shared context after drawing.
            context._dataLabelClipRectangle = null;
        }
    }
}
