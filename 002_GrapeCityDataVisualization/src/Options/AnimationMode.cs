/*
 * Lists the animation modes, with All as 0, the enum's default value.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AnimationMode
    {
        All = 0,
        Point = 1,
        Group = 2,
        Grow = 3,
    }
}
