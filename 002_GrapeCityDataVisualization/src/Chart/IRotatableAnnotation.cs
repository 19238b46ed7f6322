

/*
 * Annotation with containment testing whose matrix can be updated.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRotatableAnnotation : IAnnotation, IWithContains, IQueryInterface
    {
        void _updateMatrix(IMatrix matrix);
    }
}
