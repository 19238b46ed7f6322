/*
 * Draws one line of text at a given point and skips null or empty strings. Clipping and transform
 * go straight to the engine's drawString rather than through a group. One shared instance is
 * exposed as _drawSingleLineStringRenderApi.
 */
using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DrawSingleLineStringRenderApi : IDrawSingleLineStringRenderApi
    {
        public _DrawSingleLineStringRenderApi()
        {
            api = "E4292A59-A487-4E82-9566-883E32F56613";
        }
        public void drawSingleLineString(IRenderEngine renderEngine, string s, double x, double y, IRegion clipping = null, IMatrix transform = null)
        {
            if (s == null || _Utility._isNullOrEmptyString(s))
            {
                return;
            }
            renderEngine.drawString(s, x, y, clipping, transform);
        }
        public string api { get; private set; }

        public static readonly _DrawSingleLineStringRenderApi _drawSingleLineStringRenderApi = new _DrawSingleLineStringRenderApi();
    }
}
