/*
 * Rotatable label shape prototype that can also take image info as its shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGCESLabelShapePrototype : IRotatableLabelShapePrototype, ILabelShapePrototype
    {
        void _setImageShape(IImageInfo image);
    }
}
