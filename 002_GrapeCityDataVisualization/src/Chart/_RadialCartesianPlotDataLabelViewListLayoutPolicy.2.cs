/*
 * Lays out data labels for radial cartesian plots. The label list is first ordered by the
 * ascending sweep angle of each label's point view, the same key the radial bar renderer sorts by.
 * Each label is then laid out in turn, and labels whose point view is not visible are skipped.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _RadialCartesianPlotDataLabelViewListLayoutPolicy<TPlotView>
        : _PlotDataLabelViewListLayoutPolicy<TPlotView> where TPlotView : ICartesianPlotView {
        public _RadialCartesianPlotDataLabelViewListLayoutPolicy(TPlotView plotView) : base(plotView) {

        }

        public override void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context) {
            // Sorting before layout places labels in angular order, so a 30-degree label is
            // handled before a 90-degree one.
            labels.sort((a, b) => {
                var a0 = a as IDataPointLabelView;
                var b0 = b as IDataPointLabelView;
                var aSweepAngle = (a0._getPointView() as IBarRadialCartesianPointView)._getSweepAngle();
                var bSweepAngle = (b0._getPointView() as IBarRadialCartesianPointView)._getSweepAngle();
                return aSweepAngle - bSweepAngle;
            });
            foreach (var label in labels) {
                _layoutDataLabel(render, label, context);
            }
        }

        protected override void _layoutDataLabel(IRender render, IDataLabelView label, IRenderContext context) {
            //如果该label对应的pointView的设计数据为null，或者设计数据被置假，那么label不显示
            if (!(label as IDataPointLabelView)._getPointView()._isVisible()) {
                return;
            }
            // The base policy performs the actual placement of visible labels.
            base._layoutDataLabel(render, label, context);
        }
    }
}
