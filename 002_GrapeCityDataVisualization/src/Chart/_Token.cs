/*
 * Pairs a token kind with the text it was read from. The end token, the three literal keywords and
 * every operator and punctuation mark are created once as static fields, which can be handed out
 * again instead of new instances.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A token read by the expression lexer: its kind and its text. The punctuation, keyword and
    /// end tokens, whose text never varies, are shared instances.
    /// </summary>
    public class _Token : IToken
    {
        public static readonly _Token EOF = new _Token(_TokenKind.EOF, "");
        public static readonly _Token True = new _Token(_TokenKind.True, "true");
        public static readonly _Token False = new _Token(_TokenKind.False, "false");
        public static readonly _Token Null = new _Token(_TokenKind.Null, "null");
        public static readonly _Token At = new _Token(_TokenKind.At, "@");
        public static readonly _Token OpenParen = new _Token(_TokenKind.OpenParen, "(");
        public static readonly _Token CloseParen = new _Token(_TokenKind.CloseParen, ")");
        public static readonly _Token OpenBracket = new _Token(_TokenKind.OpenBracket, "[");
        public static readonly _Token CloseBracket = new _Token(_TokenKind.CloseBracket, "]");
        public static readonly _Token Dot = new _Token(_TokenKind.Dot, ".");
        /// <summary>
        /// The two-character comparisons such as &lt;= have kinds of their own, separate from &lt;
        /// followed by =.
        /// </summary>
        public static readonly _Token LessThan = new _Token(_TokenKind.LessThan, "<");
        public static readonly _Token GreaterThan = new _Token(_TokenKind.GreaterThan, ">");
        public static readonly _Token LessThanEqual = new _Token(_TokenKind.LessThanEqual, "<=");
        public static readonly _Token GreaterThanEqual = new _Token(_TokenKind.GreaterThanEqual, ">=");
        /// <summary>
        /// The field is named EqualEqual while its kind is _TokenKind.EqualsEqual; code that checks
        /// the kind must use the latter name.
        /// </summary>
        public static readonly _Token EqualEqual = new _Token(_TokenKind.EqualsEqual, "==");
        public static readonly _Token ExclamationEqual = new _Token(_TokenKind.ExclamationEqual, "!=");
        public static readonly _Token Plus = new _Token(_TokenKind.Plus, "+");
        public static readonly _Token Minus = new _Token(_TokenKind.Minus, "-");
        public static readonly _Token Asterisk = new _Token(_TokenKind.Asterisk, "*");
        public static readonly _Token Slash = new _Token(_TokenKind.Slash, "/");
        public static readonly _Token Exclamation = new _Token(_TokenKind.Exclamation, "!");
        public static readonly _Token AmpersandAmpersand = new _Token(_TokenKind.AmpersandAmpersand, "&&");
        public static readonly _Token BarBar = new _Token(_TokenKind.BarBar, "||");
        public static readonly _Token Question = new _Token(_TokenKind.Question, "?");
        public static readonly _Token Colon = new _Token(_TokenKind.Colon, ":");

        /// <summary>
        /// Builds the shared instances above and any token whose text must be kept as read.
        /// </summary>
        public _Token(_TokenKind kind, string text)
        {
            _kind = kind;
            _text = text;
        }

        /// <summary>
        /// Both properties can be set only by the constructor, so a shared instance's kind and text
        /// stay fixed for everyone holding it.
        /// </summary>
        public _TokenKind _kind { get; private set; }

        public string _text { get; private set; }
    }
}
