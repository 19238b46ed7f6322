/*
 * Render API that draws lines already measured as metrics results inside a rectangle with
 * horizontal alignment; clipping and transform are optional.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDrawMultiLinesRenderApi : IRenderApi
    {
        void drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle, HAlign alignment, IRegion clipping = null, IMatrix transform = null);
    }
}
