namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Names a render API by a single string.
    /// </summary>
    public interface IRenderApi
    {
         string api { get; }
    }
}
