/*
 * A token described by its kind and its text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IToken
    {
        //暴露4种类
        _TokenKind _kind { get; }
        string _text { get; }
    }
}
