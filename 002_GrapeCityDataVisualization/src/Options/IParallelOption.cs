namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Settings of a parallel plot; it has no members of its own yet.
    /// </summary>
    public interface IParallelOption : IOption
    {
    }
}
