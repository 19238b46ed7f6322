/*
 * Declares an object that lists its cartesian group views of one typed kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithGroupViews<TGroupView> where TGroupView : class, ICartesianGroupView
    {
        System.Collections.Generic.List<TGroupView> _getGroupViews();
    }
}
