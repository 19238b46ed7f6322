/*
 * Data label view for funnel point views; it takes a point view, label content and a text option,
 * and gets all of its behaviour from the xy cartesian point data label view.
 */
using System.Collections.Immutable;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _FunnelPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IFunnelPointView
        where TOption : class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption {
        public _FunnelPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option)
          : base(pointView, content, option) {
        }
    }
}
