/*
 * Places an annotation at the center, inside or outside, with Center as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AnnotationPosition
    {
        Center,//'center',
        Inside,//'inside',
        Outside,//'outside',
    }
}
