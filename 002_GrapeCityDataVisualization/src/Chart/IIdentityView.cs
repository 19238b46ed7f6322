/*
 * A view that reports its string identifier through _id.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentityView : IView
    {
        string _id();
    }
}
