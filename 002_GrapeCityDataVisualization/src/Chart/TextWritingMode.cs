/*
 * Lists horizontal and vertical text writing modes; Horizontal is 0, the enum's default value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum TextWritingMode
    {
        Horizontal,
        Vertical
    }
}
