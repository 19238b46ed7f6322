/*
 * Draws a circular marker of fixed size at each supplied point, using one shared style that is
 * built lazily on first use. The style is applied once per call, and the drawing sits between
 * beginTransform and restoreTransform on the render.
 */
using GrapeCity.DataVisualization.Service;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BuildInAdornerRender
    /// </summary>
    public class _BuildInAdornerRender : IAdornerRender
    {
        /// <summary>
        /// _defaultBuildInAdornerRenderer
        /// </summary>
        public static readonly _BuildInAdornerRender _buildInAdornerRender = new _BuildInAdornerRender();
        /// <summary>
        /// Used for both the x and y radius, so every marker is a circle of radius 3.
        /// </summary>
        private readonly double _radius = 3;
        private static IStyle __markerStyle;

        /// <summary>
        /// Synchronized so that concurrent first calls build the cached style only once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static IStyle _defaultBuildInAdornerRenderStyle()
        {
            if (__markerStyle == null)
            {
                __markerStyle = _StyleUtility._buildStyle(null, "#b0b8ba", null, "none", 1, null, null);
            }

            return __markerStyle;
        }

        /// <summary>
        /// render
        /// </summary>
        /// <param name="render"></param>
        /// <param name="points"></param>
        public void render(IRender render, List<IPoint> points)
        {
            render.beginTransform();

            _StyleUtility._applyStyle(render, _defaultBuildInAdornerRenderStyle());
            // An empty list draws nothing but still runs the begin and restore transform pair.
            foreach (var item in points)
            {
                render.drawEllipse(item.x, item.y, this._radius, this._radius, null, null);
            }

            render.restoreTransform();
        }
    }
}
