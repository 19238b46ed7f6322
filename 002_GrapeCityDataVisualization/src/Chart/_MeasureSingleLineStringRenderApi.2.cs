/*
 * Measures one line of text with the render engine; a shared static instance is available, and the
 * constructor sets the api name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MeasureSingleLineStringRenderApi : IMeasureSingleLineStringRenderApi
    {
        public static readonly _MeasureSingleLineStringRenderApi _measureSingleLineStringRenderApi = new _MeasureSingleLineStringRenderApi();
        public _MeasureSingleLineStringRenderApi()
        {
            api = "MeasureSingleLineString";
        }
        /// <summary>
        /// Null gives a zero size; an empty string is measured as "a" with height zeroed in VRL
        /// mode and width zeroed otherwise, so an empty line keeps its cross-axis extent.
        /// </summary>
        public ISize measureSingleLineString(IRenderEngine renderEngine, string s)
        {
            if (s == null)
            {
                return DrawingFactory.buildSize(0, 0);
            }
            if (s.Length <= 0)
            {
                ISize char_size = renderEngine.measureString("a");

                var writingMode = renderEngine.textWritingMode;
                if (writingMode == TextWritingMode.VRL)
                {
                    char_size.height = 0;
                }
                else
                {
                    char_size.width = 0;
                }

                return char_size;
            }
            return renderEngine.measureString(s);
        }

        public string api { get; private set; }
    }
}
