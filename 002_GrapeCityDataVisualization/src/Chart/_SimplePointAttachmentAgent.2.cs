/*
 * Attaches overlay items at one point kept from construction, whatever object is asked about.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _SimplePointAttachmentAgent : _PointAttachmentAgent
    {
        readonly IPoint _position;

        public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (this._position != null)
            {
                // The plain horizontal and vertical vectors serve as both the axis directions and
                // the auto directions.
                return new PointAttachInfo(this._position, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector())
                ;
            }

            // An agent built from a null point gives no attach info.
            return null;
        }

        public _SimplePointAttachmentAgent(IPoint point)
        {
            if (point != null)
            {
                this._position = point.clone();
            }
            else
            {
                this._position = null;
            }
        }
    }
}
