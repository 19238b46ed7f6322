namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implemented by definitions and views that carry an option of the given kind.
    /// </summary>
    public interface IWithOption<TOption>
    {
        TOption _getOption();
    }
}
