/*
 * View that exposes the text it shows.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelView : IView
    {
        string _getText();
    }
}
