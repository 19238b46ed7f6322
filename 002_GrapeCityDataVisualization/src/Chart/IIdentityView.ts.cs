/*
 * View that exposes a string id for itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentityView : IView
    {
        string _id();
    }
}
