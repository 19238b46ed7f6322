/*
 * A view that exposes a text string through _getText.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelView : IView
    {
        string _getText();
    }
}
