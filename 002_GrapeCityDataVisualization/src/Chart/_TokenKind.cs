/*
 * Token kinds cover literals, identifiers, brackets and the one- and two-character operators,
 * including ? and : for the conditional.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// js表达式的词法解析后元素种类
    /// </summary>
    public enum _TokenKind
    {
        /// <summary>
        /// Unknow is 0, so a token kind that was never assigned reads as unknown; EOF is 1.
        /// </summary>
        Unknow,
        EOF,
        True,
        False,
        Null,
        NumberLiteral,
        StringLiteral,
        Identifier,
        At,
        OpenParen,
        CloseParen,
        OpenBracket,
        CloseBracket,
        Dot,
        LessThan,
        GreaterThan,
        LessThanEqual,
        GreaterThanEqual,
        EqualsEqual,
        ExclamationEqual,
        Plus,
        Minus,
        Asterisk,
        Slash,
        Percent,
        Exclamation,
        AmpersandAmpersand,
        BarBar,
        Question,
        Colon,
    }
}
