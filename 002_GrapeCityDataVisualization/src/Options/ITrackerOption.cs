/*
 * Declares a tracker whose type is read-only and whose style is settable.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ITrackerOption : IOption
    {
        TrackerType type { get; }

        IStyleOption style { get; set; }

    }
}
