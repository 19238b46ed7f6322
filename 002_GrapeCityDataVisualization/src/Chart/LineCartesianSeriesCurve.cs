/*
 * Builds line-series curves over symbol point views, and chooses how step segments are made from
 * the owning series view's axis mode.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class LineCartesianSeriesCurve : _LineSeriesSeriesCurve<ILineCartesianSeriesView, ISymbolCartesianPointView>
    {
        public LineCartesianSeriesCurve(ILineCartesianSeriesView owner, List<ISymbolCartesianPointView> pointViews)
            : base(owner, pointViews)
        {
        }

        protected override ILineAspectSeriesCurveSegment<ISymbolCartesianPointView> _createStepCurveSegment(IReadOnlyList<ISymbolCartesianPointView> pointViews, IStyle style, LineAspect lineAspect)
        {
            // Cartesian mode keeps the inherited step segment. Every other axis mode falls through
            // to a radial segment centred on the group view's _cx and _cy, with the owner's
            // swap-axes flag passed along.
            if (_owner._getAxisMode() == AxisMode.Cartesian)
                return base._createStepCurveSegment(pointViews, style, lineAspect);
            double cx = _owner._getCartesianGroupView()._cx();
            double cy = _owner._getCartesianGroupView()._cy();
            return new _RadialStepSeriesCurveSegment<ISymbolCartesianPointView>(this, pointViews, style, lineAspect, _owner._getSwapAxes(), cx, cy);
        }
    }
}
