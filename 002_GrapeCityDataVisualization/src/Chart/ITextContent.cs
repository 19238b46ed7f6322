/*
 * A piece of text paired with the style it is drawn with.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextContent
    {
        IStyle style { get; }
        string text { get; }
    }
}
