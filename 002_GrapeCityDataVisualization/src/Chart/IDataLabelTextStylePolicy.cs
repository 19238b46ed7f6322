
/*
 * Merges a text style and a general style into one IStyle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelTextStylePolicy
    {
        IStyle _buildTextStyle(IStyle textStyle, IStyle style);
    }
}
