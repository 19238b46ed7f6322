namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Supplies token values, identifier values and text formats when a text template is evaluated.
    /// </summary>
    public interface ITemplateProxy : ITokenProxy, IIdentifierProxy, ITextFormatProxy
    {
    }
}
