/*
 * Lays out data labels for radial cartesian plots, one at a time in rising order of their bar's
 * sweep angle. This is the same order in which the radial bar renderer draws them. Labels whose
 * point view is hidden get no layout at all, and visible ones go through the base layout. The list
 * the caller passed is reordered as a side effect.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianPlotDataLabelViewListLayoutPolicy<TPlotView> : _PlotDataLabelViewListLayoutPolicy<TPlotView>
        where TPlotView : class, ICartesianPlotView
    {
        public _RadialCartesianPlotDataLabelViewListLayoutPolicy(TPlotView plotView) : base(plotView)
        {

        }

        public override void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            // Each label must be a point label over a radial bar point view. Sweeps of 45 and 120
            // give -75, so the 45 label is laid out first.
            labels.sort((a, b) =>
            {
                var dataPointLabelView_a = a as IDataPointLabelView;
                var dataPointLabelView_b = b as IDataPointLabelView;

                var barValuePointView_a = dataPointLabelView_a._getPointView() as IBarRadialCartesianPointView;
                var barValuePointView_b = dataPointLabelView_b._getPointView() as IBarRadialCartesianPointView;

                return barValuePointView_a._getSweepAngle() - barValuePointView_b._getSweepAngle();
            });

            // Runs through this virtual method so the visibility check below applies to each
            // label.
            foreach (var label in labels)
            {
                this._layoutDataLabel(render, label, context);
            }
        }

        protected override void _layoutDataLabel(IRender render, IDataLabelView label, IRenderContext context)
        {
            // Hidden points are skipped before any base layout work is done for them.
            if (!(label as IDataPointLabelView)._getPointView()._isVisible())
            {
                return;
            }

            base._layoutDataLabel(render, label, context);
        }
    }
}
