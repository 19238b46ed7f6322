namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The path command that closes the current sub-path.
    /// </summary>
    public interface IClosePathCommand : IPathCommand
    {
    }
}
