/*
 * Names the detail levels group, total and trellis, with Group as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum DetailLevel
    {
        Group = 0,//"group",
        Total = 1,//"total",
        Trellis = 2,//"trellis",
    }
}
