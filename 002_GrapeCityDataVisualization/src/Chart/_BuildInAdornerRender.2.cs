/*
 * Draws the built-in adorner as a small ellipse at each given point. All ellipses share one lazily
 * built, semi-transparent style. The drawing sits between beginTransform and restoreTransform, so
 * it is paired with the render's transform state.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     */
    public class _BuildInAdornerRender : IAdornerRender
    {

        //内置插件。
        public static readonly _BuildInAdornerRender _buildInAdornerRender = new _BuildInAdornerRender();

        /**
        * @hidden
        * @private
        */
        private static IStyle _style;

        /**
        * @hidden
        * @private
        */
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static IStyle _getStyle()
        {
            // The method is Synchronized, so the style is built once even if threads race on first
            // use. After that, every call reuses it.
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, "rgba(0, 0, 0, 0.5)", null, "rgba(255, 255, 255, 1)", 1, null, null);
            }
            return _style;
        }

        public void render(IRender render, List<IPoint> points)
        {
            render.beginTransform();
            _StyleUtility._applyStyle(render, _getStyle());
            foreach (var p in points)
            {
                // Every point gets an ellipse of the same 6.5 size, whatever the number of points;
                // an empty list draws nothing.
                render.drawEllipse(p.x, p.y, 6.5f, 6.5f, null, null);
            }
            render.restoreTransform();
        }
    }
}
