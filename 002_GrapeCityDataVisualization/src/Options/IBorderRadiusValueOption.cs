/*
 * Holds one radius value per corner, listed clockwise from top-left to bottom-left.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBorderRadiusValueOption : IOption
    {
        IValueOption topLeft { get; set; }
        IValueOption topRight { get; set; }
        IValueOption bottomRight { get; set; }
        IValueOption bottomLeft { get; set; }
    }
}
