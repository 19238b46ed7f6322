/*
 * Draws one string at a point. Clipping and transform go straight to drawString instead of through
 * a group, and null or empty text draws nothing. A static instance is shared.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// draws a string.
    /// </summary>
    public class _DrawSingleLineStringRenderApi : IDrawSingleLineStringRenderApi, IRenderApi
    {
        /// <summary>
        /// Identifier returned by api; it is set only in the constructor.
        /// </summary>
        private string _api;

        public _DrawSingleLineStringRenderApi()
        {
            this.api = "string.draw.single-line";
        }


        /// <summary>
        /// draws a single-line string.
        /// </summary>
        /// <param name="renderEngine"></param>
        /// <param name="s"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="clipping"></param>
        /// <param name="transform"></param>
        public void drawSingleLineString(IRenderEngine renderEngine, string s, double x, double y, IRegion clipping = null, IMatrix transform = null)
        {
            // The explicit null test comes first, so null text returns here whatever
            // _isNullOrEmptyString does with it.
            if (s == null || _Utility._isNullOrEmptyString(s))
            {
                return;
            }
            renderEngine.drawString(s, x, y, clipping, transform);
        }


        public string api
        {
            get
            {
                return this._api;
            }
            private set
            {
                this._api = value;
            }
        }

        /// <summary>
        /// Shared instance; it holds no per-call state.
        /// </summary>
        public static readonly _DrawSingleLineStringRenderApi _drawSingleLineStringRenderApi = new _DrawSingleLineStringRenderApi();
    }
}
