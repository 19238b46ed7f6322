/*
 * Annotation that takes a new matrix through _updateMatrix.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRotatableAnnotation : IAnnotation
    {
        void _updateMatrix(IMatrix matrix);
    }
}
