namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implemented by views that carry symbol style options for each state.
    /// </summary>
    public interface IWithSymbolStyleOption
    {
        IStyleOption _getSymbolStyleOption();
        IStyleOption _getSelectedSymbolStyleOption();
        IStyleOption _getUnselectedSymbolStyleOption();
        IStyleOption _getHoverSymbolStyleOption();
    }
}
