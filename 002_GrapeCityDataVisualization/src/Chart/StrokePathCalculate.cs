namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Delegate for calculate path.
    /// </summary>
    public delegate IPath IPathCalculateCallback();
}
