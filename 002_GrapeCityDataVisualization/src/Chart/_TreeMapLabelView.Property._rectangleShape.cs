/*
 * Turns the label's last laid-out rectangle into an unrotated shape centred on it, or into an
 * all-zero shape when no layout or render has set one yet.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        public _RectangleShape _rectangleShape()
        {
            if (_rectangle == null)
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
            else
            {
                var center = _rectangle.center;
                return new _RectangleShape(center.x, center.y, _rectangle.width, _rectangle.height, 0);
            }
        }
    }
}
