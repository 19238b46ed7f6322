/*
 * Render API that draws a donut at center cx, cy with outer and inner radius and start and sweep
 * angles; clipping and transform are optional.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDrawDonutRenderApi : IRenderApi
    {
        void drawDonut(IRenderEngine renderEngine, double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion clipping = null, IMatrix transform = null);
    }
}
