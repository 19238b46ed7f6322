/*
 * Lists label positions with NotSet as 0, so an unassigned value reads as not set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum _LabelPosition
    {
        NotSet,
        Center,
        Inside,
        Outside
    }
}
