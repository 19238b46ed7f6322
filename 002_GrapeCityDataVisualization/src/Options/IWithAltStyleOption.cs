namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implemented by views that carry an alternate style option (e.g. for falling values) for each state.
    /// </summary>
    public interface IWithAltStyleOption
    {
        IStyleOption _getAltStyleOption();
        IStyleOption _getSelectedAltStyleOption();
        IStyleOption _getUnselectedAltStyleOption();
        IStyleOption _getHoverAltStyleOption();
    }
}
