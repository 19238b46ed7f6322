/*
 * Holds a polygon as x and y coordinate lists with an optional clipping region, and takes its
 * style from an owner for each render context; drawing clears the render's style, applies that
 * style and draws the polygon between a begin and a restore transform.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonGraphicsShape1 : IPolygonGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping
    {
        private readonly IWithStyle _owner;
        /// <summary>
        /// Point i is (_xs[i], _ys[i]); both lists are held by reference, not copied.
        /// </summary>
        private readonly List<double> _xs;
        private readonly List<double> _ys;
        private readonly IRegion _clipping;

        public _PolygonGraphicsShape1(IWithStyle owner, List<double> xs, List<double> ys, IRegion clipping = null)
        {
            _owner = owner;
            _xs = xs;
            _ys = ys;
            _clipping = clipping;
        }

        public List<double> _getXs()
        {
            return _xs;
        }

        public List<double> _getYs()
        {
            return _ys;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            return _owner._getStyle(context);
        }

        public IRegion _getClippingRegion()
        {
            return _clipping;
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Paired with restoreTransform below, so no early return may come between them.
            render.beginTransform();

            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _getStyle(context));

            render.drawPolygon(_xs, _ys, null, null);

            render.restoreTransform();
        }
    }
}
