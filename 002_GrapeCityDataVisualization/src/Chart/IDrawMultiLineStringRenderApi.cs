/*
 * Render API that draws a string over several lines inside a rectangle, wrapping by a wrap policy
 * with overflow handling and horizontal alignment; clipping, transform and separators default to
 * null.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDrawMultiLineStringRenderApi : IRenderApi
    {
        void drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle, TextOverflow overflow, HAlign alignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null);
    }
}
