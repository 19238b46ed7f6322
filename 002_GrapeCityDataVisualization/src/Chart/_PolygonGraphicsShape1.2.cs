/*
 * Draws a polygon from x and y coordinate lists, which are kept and returned exactly as passed in.
 * The fill and stroke come from the owner. _drawShape brackets the draw with a begin/restore
 * transform pair and clears the style afterwards, so the style does not carry over to later
 * drawing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Geometry;
using GrapeCity.DataVisualization.Chart.Themes;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonGraphicsShape1 : IPolygonGraphicsShape1
    {
        private readonly IWithStyle _owner;

        private readonly List<double> _xs;
        private readonly List<double> _ys;

        public _PolygonGraphicsShape1(IWithStyle owner, List<double> xs, List<double> ys)
        {
            this._owner = owner;
            this._xs = xs;
            this._ys = ys;
        }

        public List<double> _getXs()
        {
            return this._xs;
        }

        public List<double> _getYs()
        {
            return this._ys;
        }

        /// <summary>
        /// Resolved from the owner on each call, so a change in the owner's style shows on the next
        /// draw.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            return this._owner._getStyle(context);
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _StyleUtility._applyStyle(render, this._getStyle(context));
            render.drawPolygon(this._xs, this._ys, null, null);
            _StyleUtility._clearStyle(render);
            render.restoreTransform();
        }
    }
}
