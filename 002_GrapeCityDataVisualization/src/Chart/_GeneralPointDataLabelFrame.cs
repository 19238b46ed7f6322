/*
 * Concrete point label frame that uses the general label shape prototype and adds no behaviour of
 * its own.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _GeneralPointDataLabelFrame : _PointDataLabelFrame<ILabelShapePrototype>
    {
        public _GeneralPointDataLabelFrame(IPointView pointView, IStyleOption lineOpion) : base(pointView, lineOpion)
        {
        }
    }
}
