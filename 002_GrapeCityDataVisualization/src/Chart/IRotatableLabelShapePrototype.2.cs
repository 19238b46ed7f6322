/*
 * Label shape prototype taking an angle and a junction layouter; _position returns a
 * BELROVANPosition and takes an optional value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRotatableLabelShapePrototype : ILabelShapePrototype
    {
        void _setAngle(double angle);

        void _setJunctionLayouter(IJunctionLayouter junctionlayouter);

        BELROVANPosition _position(BELROVANPosition? value = null);
    }
}
