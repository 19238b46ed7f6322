using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceBandPolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, GrapeCity.DataVisualization.Chart.IReferenceBandCartesianOverlayItemView
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption
        where TDefinition : class, GrapeCity.DataVisualization.Chart.IOverlayDefinition
        where TOwnerView : class, GrapeCity.DataVisualization.Chart.IReferenceBandCartesianOverlayView, GrapeCity.DataVisualization.Chart.IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        private GrapeCity.DataVisualization.Chart.IPolygonGraphicsShape _bandShape;
        protected override void _layoutContent(
            GrapeCity.DataVisualization.Chart.IRender render,
            GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            double start = this._owner._start();
            double end = this._owner._end();
            if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(start) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(end))
            {
                return;
            }

            GrapeCity.DataVisualization.Chart.ICartesianGroupView groupView = this._overlayGroupView._getCartesianGroupView();
            TOption option = this._getOption();
            GrapeCity.DataVisualization.Chart.IAxisView horizontalAxis = groupView._horizontalAxisView();
            GrapeCity.DataVisualization.Chart.IAxisView verticalAxis = groupView._verticalAxisView();
            bool valuesOnVerticalAxis = option.axis == GrapeCity.DataVisualization.Options.AxisType.X
                ? this._isSwapedAxes()
                : !this._isSwapedAxes();
            if (valuesOnVerticalAxis)
            {
                double? verticalStart = verticalAxis._scaleModel._value(start);
                double? horizontalMinimum = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._minimum);
                double? horizontalMaximum = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._maximum);
                double? verticalEnd = verticalAxis._scaleModel._value(end);
                if (verticalStart.HasValue && verticalEnd.HasValue && horizontalMinimum.HasValue && horizontalMaximum.HasValue)
                {
                    this._bandShape = this._buildSector(horizontalMaximum.Value, horizontalMinimum.Value, verticalStart.Value, verticalEnd.Value, verticalAxis._scaleModel._getReversed());
                }
            }
            else
            {
                double? horizontalStart = horizontalAxis._scaleModel._value(start);
                double? verticalMinimum = verticalAxis._scaleModel._value(verticalAxis._scaleModel._minimum);
                double? verticalMaximum = verticalAxis._scaleModel._value(verticalAxis._scaleModel._maximum);
                double? horizontalEnd = horizontalAxis._scaleModel._value(end);
                if (horizontalStart.HasValue && horizontalEnd.HasValue && verticalMinimum.HasValue && verticalMaximum.HasValue)
                {
                    this._bandShape = this._buildSector(horizontalEnd.Value, horizontalStart.Value, verticalMinimum.Value, verticalMaximum.Value, verticalAxis._scaleModel._getReversed());
                }
            }
        }

        private GrapeCity.DataVisualization.Chart.IPolygonGraphicsShape _buildSector(double outerRadius, double innerRadius, double startAngle, double endAngle, bool reversed)
        {
            GrapeCity.DataVisualization.Chart.ICartesianGroupView groupView = this._overlayGroupView._getCartesianGroupView();
            if (reversed)
            {
                if (startAngle < endAngle)
                {
                    return new GrapeCity.DataVisualization.Chart._PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
                }

                double swappedAngle = startAngle;
                startAngle = endAngle;
                endAngle = swappedAngle;
            }
            else if (startAngle > endAngle)
            {
                return new GrapeCity.DataVisualization.Chart._PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
            }

            if (outerRadius < innerRadius)
            {
                double swappedRadius = outerRadius;
                outerRadius = innerRadius;
                innerRadius = swappedRadius;
            }

            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            GrapeCity.DataVisualization.Chart.IAxisView angleAxis = groupView._verticalAxisView();
            List<double> innerTickAngles = new List<double>();
            List<double> ticks = GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice<double>(angleAxis._scaleModel._ticks());
            GrapeCity.DataVisualization.Chart.IRadialAxisView radialAxis = (object)groupView._horizontalAxisView() as IRadialAxisView;
            double axisStartAngle = radialAxis._startAngle();
            double axisEndAngle = axisStartAngle + radialAxis._sweep;
            double startTickIndex = 0;
            double? firstInnerIndex = null;
            double? lastInnerIndex = null;
            double endTickIndex = ticks.Count - 1;
            if (reversed)
            {
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.reverse<double>(ticks);
            }

            for (double index = 0; index < ticks.Count; index += 1)
            {
                double tick = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(ticks, index);
                double tickAngle = angleAxis._scaleModel._value(tick).Value;
                if (tickAngle > startAngle)
                {
                    if (!firstInnerIndex.HasValue)
                    {
                        firstInnerIndex = index;
                    }

                    if (tickAngle >= endAngle)
                    {
                        if (!lastInnerIndex.HasValue)
                        {
                            lastInnerIndex = index - 1;
                        }

                        endTickIndex = index;
                        break;
                    }

                    lastInnerIndex = index;
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(innerTickAngles, tickAngle);
                }
                else
                {
                    startTickIndex = index;
                }
            }

            if (!firstInnerIndex.HasValue || lastInnerIndex < 0)
            {
                return new GrapeCity.DataVisualization.Chart._PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
            }

            double cx = groupView._cx();
            double cy = groupView._cy();
            innerRadius = innerRadius > 0 ? innerRadius : 0;
            outerRadius = GrapeCity.DataVisualization.TypeScript.Math.max(outerRadius, innerRadius);
            if (startAngle >= axisStartAngle)
            {
                double startTick = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(ticks, startTickIndex);
                if (firstInnerIndex == 0)
                {
                    startTick = angleAxis._scaleModel._minimum.Value;
                }

                double previousAngle = angleAxis._scaleModel._value(startTick).Value;
                double nextAngle = angleAxis._scaleModel._value(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(ticks, firstInnerIndex.Value)).Value;
                double span = nextAngle - previousAngle;
                double edgeScale = GrapeCity.DataVisualization.TypeScript.Math.cos(span / 2) / GrapeCity.DataVisualization.TypeScript.Math.cos(GrapeCity.DataVisualization.TypeScript.Math.abs(nextAngle - startAngle - span / 2));
                double outerX = GrapeCity.DataVisualization.TypeScript.Math.cos(startAngle) * edgeScale * outerRadius + cx;
                double outerY = GrapeCity.DataVisualization.TypeScript.Math.sin(startAngle) * edgeScale * outerRadius + cy;
                double innerX = GrapeCity.DataVisualization.TypeScript.Math.cos(startAngle) * edgeScale * innerRadius + cx;
                double innerY = GrapeCity.DataVisualization.TypeScript.Math.sin(startAngle) * edgeScale * innerRadius + cy;
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(xs, outerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(ys, outerY);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(xs, innerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(ys, innerY);
            }

            for (int i = 0; i < innerTickAngles.Count; i += 1)
            {
                double angle = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(innerTickAngles, i);
                double outer = outerRadius;
                double outerX = GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * outer + cx;
                double outerY = GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * outer + cy;
                double inner = innerRadius;
                double innerX = GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * inner + cx;
                double innerY = GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * inner + cy;
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(xs, outerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(ys, outerY);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(xs, innerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(ys, innerY);
            }

            if (endAngle <= axisEndAngle)
            {
                double endTick = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(ticks, endTickIndex);
                if (lastInnerIndex == ticks.Count - 1)
                {
                    endTick = angleAxis._scaleModel._maximum.Value;
                }

                double nextAngle = angleAxis._scaleModel._value(endTick).Value;
                double previousAngle = angleAxis._scaleModel._value(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<double>(ticks, lastInnerIndex.Value)).Value;
                double span = nextAngle - previousAngle;
                double edgeScale = GrapeCity.DataVisualization.TypeScript.Math.cos(span / 2) / GrapeCity.DataVisualization.TypeScript.Math.cos(GrapeCity.DataVisualization.TypeScript.Math.abs(nextAngle - endAngle - span / 2));
                double outerX = GrapeCity.DataVisualization.TypeScript.Math.cos(endAngle) * edgeScale * outerRadius + cx;
                double outerY = GrapeCity.DataVisualization.TypeScript.Math.sin(endAngle) * edgeScale * outerRadius + cy;
                double innerX = GrapeCity.DataVisualization.TypeScript.Math.cos(endAngle) * edgeScale * innerRadius + cx;
                double innerY = GrapeCity.DataVisualization.TypeScript.Math.sin(endAngle) * edgeScale * innerRadius + cy;
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(xs, outerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<double>(ys, outerY);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(xs, innerX);
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.unshift<double>(ys, innerY);
            }

            return new GrapeCity.DataVisualization.Chart._PolygonGraphicsShape(xs, ys, this._buildStyle(), null, null);
        }

        protected override void _drawView(
            GrapeCity.DataVisualization.Chart.IRender render,
            GrapeCity.DataVisualization.Chart.IRenderContext context)
        {
            if (this._bandShape != null)
            {
                this._bandShape._draw(render);
            }
        }

        public _ReferenceBandPolygonalCartesianOverlayItemView(
            TOwnerView overlayView,
            GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView) : base(
            overlayView,
            overlayGroupView)
        {
        }
    }
}
