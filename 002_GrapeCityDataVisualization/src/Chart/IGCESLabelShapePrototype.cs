/*
 * Rotatable label shape prototype that can take an image shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGCESLabelShapePrototype : IRotatableLabelShapePrototype, ILabelShapePrototype, IShapePrototype
    {
        void _setImageShape(IImageInfo image);
    }
}
