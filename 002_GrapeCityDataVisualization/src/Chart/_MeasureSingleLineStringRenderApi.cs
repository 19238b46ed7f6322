/*
 * Measures one line of text with the render engine, shared through a static instance. Null gives a
 * zero size; empty text measures an ellipsis and zeroes the length along the text axis (height
 * when vertical, width otherwise), so an empty line keeps its thickness but has no length.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MeasureSingleLineStringRenderApi : IMeasureSingleLineStringRenderApi
    {
        public _MeasureSingleLineStringRenderApi()
        {
            api = "_MeasureSingleLineStringRenderApi";
        }

        public static readonly _MeasureSingleLineStringRenderApi _measureSingleLineStringRenderApi = new _MeasureSingleLineStringRenderApi();

        public string api { get; private set; }

        public ISize measureSingleLineString(IRenderEngine renderEngine, string s)
        {
            if (s == null)
            {
                return DrawingFactory.buildSize(0, 0);
            }

            if (s.Length <= 0)
            {
                var result = renderEngine.measureString("…");
                if (renderEngine.textWritingMode == TextWritingMode.Vertical)
                    result.height = 0;
                else
                    result.width = 0;

                return result;
            }
            else
            {
                return renderEngine.measureString(s);
            }
        }
    }
}
