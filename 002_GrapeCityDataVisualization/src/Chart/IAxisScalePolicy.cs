namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the policies that build the scale of an axis (linear, log, ordinal, time).
    /// </summary>
    public interface IAxisScalePolicy : IQueryInterface
    {
    }
}
