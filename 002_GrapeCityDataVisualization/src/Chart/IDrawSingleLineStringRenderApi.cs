/*
 * Render API that draws one line of text at x, y, with optional clipping and transform.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDrawSingleLineStringRenderApi : IRenderApi
    {
        void drawSingleLineString(IRenderEngine renderEngine, string s, double x, double y, IRegion clipping = null, IMatrix transform = null);
    }
}
