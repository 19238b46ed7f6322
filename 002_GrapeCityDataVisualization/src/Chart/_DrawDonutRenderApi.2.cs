/*
 * Draws a donut segment centred at cx, cy by building a path with _PathBuilder._defaultPathBuilder
 * and handing it to the render engine, after early exits for degenerate shapes. A non-positive
 * radius or a zero sweep draws nothing. A negative inner radius draws a full ellipse. An inner
 * radius equal to the outer one draws only an outline, with fill switched off. One shared instance
 * is exposed as _drawDonutRenderApi.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Drawing.ColorSpace;
using options = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DrawDonutRenderApi : IDrawDonutRenderApi
    {
        public _DrawDonutRenderApi()
        {
            api = "6ED70126-2E18-4570-9DBA-9BE33D6F3B49";
        }

        public void drawDonut(IRenderEngine renderEngine, double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion clipping = null, IMatrix transform = null)
        {
            if (radius <= 0)
            {
                return;
            }
            // Only an exact zero sweep is skipped; negative sweeps fall through to path building.
            if (sweepAngle == 0)
            {
                return;
            }
            if (innerRadius < 0)
            {
                renderEngine.drawEllipse(cx, cy, radius, radius, clipping, null);
                return;
            }
            // The engine's fill is swapped for _CssColor._none() and restored afterwards, so a
            // zero-thickness ring is stroked only and the caller's fill is unchanged on return.
            if (innerRadius == radius)
            {
                // Once sweepAngle reaches _Utility._PI2, a closed ellipse outline replaces the
                // segment path.
                if (sweepAngle >= _Utility._PI2)
                {
                    var color = renderEngine.fill;
                    renderEngine.fill = _CssColor._none();
                    renderEngine.drawEllipse(cx, cy, radius, radius, clipping, null);
                    renderEngine.fill = color;
                    return;
                }
                else
                {
                    var color = renderEngine.fill;
                    renderEngine.fill = _CssColor._none();
                    var path2 = _PathBuilder._defaultPathBuilder._buildDonutSegment(cx, cy, radius, innerRadius, startAngle, sweepAngle);
                    renderEngine.drawPath(path2, options.PathFillType.NonZero, options.LineCap.Butt, options.LineJoin.Miter, clipping, transform);
                    renderEngine.fill = color;
                    return;
                }
            }

            var path1 = _PathBuilder._defaultPathBuilder._buildDonutSegment(cx, cy, radius, innerRadius, startAngle, sweepAngle);
            renderEngine.drawPath(path1, options.PathFillType.NonZero, options.LineCap.Butt, options.LineJoin.Miter, clipping, transform);
        }

        public string api { get; private set; }

        public static readonly _DrawDonutRenderApi _drawDonutRenderApi = new _DrawDonutRenderApi();
    }
}
