
/*
 * Query interface that supplies a default format string, a default format type and string
 * formatting for text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextFormatProxy : IQueryInterface
    {
        string _getDefaultFormat(ISyntaxExpression syntaxExpression);
        string _getDefaultFormatType();
        IStringFormatting _getStringFormatting();
    }
}
