namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Implemented by views that carry text style options for each state.
    /// </summary>
    public interface IWithTextStyleOption
    {
        ITextStyleOption _getTextStyleOption();
        ITextStyleOption _getSelectedTextStyleOption();
        ITextStyleOption _getUnselectedTextStyleOption();
        ITextStyleOption _getHoverTextStyleOption();
        string _getTextFontSize();
    }
}
