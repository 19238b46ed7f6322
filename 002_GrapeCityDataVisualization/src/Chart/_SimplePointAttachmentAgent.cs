/*
 * Attaches overlays to one fixed point, using horizontal and vertical vectors for both direction
 * pairs of the result.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SimplePointAttachmentAgent : _PointAttachmentAgent
    {
        private readonly IPoint _point;

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (_point != null)
            {
                return new _PointAttachInfo(_point, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), 
                    _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
            }
            return null;
        }

        /// <summary>
        /// The agent keeps the result of point.clone() rather than the caller's object. A null
        /// point stays null, and pointAttachmentInfo then returns null.
        /// </summary>
        public _SimplePointAttachmentAgent(IPoint point)
        {
            if (point != null)
            {
                _point = (IPoint)point.clone();
            }
            else
            {
                _point = null;
            }

        }

    }
}
