/*
 * Declares an object that lists its point views of one typed kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPointViews<TPointView> where TPointView : class, IPointView
    {
        System.Collections.Generic.List<TPointView> _getPointViews();
    }
}
