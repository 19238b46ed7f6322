/*
 * Places a data label at the near, center or far point along an axis.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum DataLabelAxisPlacement
    {
        Near = 0,
        Center = 1,
        Far = 2,
    }
}
