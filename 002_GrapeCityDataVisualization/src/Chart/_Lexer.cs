/*
 * Splits an expression string into tokens one at a time: callers call _nextToken to move on and
 * _token to read the current token, which stays null until the first _nextToken. ReadToken looks
 * at the code point under _position and hands off to readers for punctuation, operators, strings,
 * numbers and identifiers, skipping whitespace and returning EOF once the text runs out. Every
 * reader moves the one _position cursor over _text forward through Advance; ReadUnicodeEscape only
 * peeks and puts the cursor back. Reads past the end yield 0, so lookahead at the end simply fails
 * to match. String, number and identifier tokens carry the raw source slice, with escapes kept as
 * written.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Pull-style lexer: tokens are produced on demand, and no list of them is built.
    /// </summary>
    public class _Lexer : ILexer
    {
        /// <summary>
        /// Text stays fixed; _length caches its UTF-16 length for the HasMore bounds check.
        /// </summary>
        private readonly string _text;
        private readonly int _length;
        /// <summary>
        /// Index in UTF-16 code units, not code points, so a surrogate pair advances it by 2.
        /// </summary>
        private int _position;
        /// <summary>
        /// Last token read; null before the first _nextToken call.
        /// </summary>
        private IToken _current;

        public _Lexer(string text)
        {
            _text = text;
            _length = text.Length;
            _position = 0;
            _current = null;
        }

        /// <summary>
        /// Returns the cached token without consuming input, so repeated calls give the same token.
        /// </summary>
        public IToken _token()
        {
            return _current;
        }

        /// <summary>
        /// Consumes input up to the end of the next token; at end of text each call yields EOF
        /// again.
        /// </summary>
        public void _nextToken()
        {
            _current = ReadToken();
        }

        /// <summary>
        /// Takes a double so hex digit counts can be passed straight through; the value is
        /// truncated to int.
        /// </summary>
        private void Advance(double count)
        {
            _position += (int)count;
        }

        private bool HasMore()
        {
            return _position >= 0 && _position < _length;
        }

        /// <summary>
        /// Loops only to skip whitespace; every other branch returns a token, and EOF is returned
        /// once nothing remains.
        /// </summary>
        private IToken ReadToken()
        {
            while (HasMore())
            {
                int ch = CodePointAt(_position);
                switch (ch)
                {
                    case '[':
                        Advance(1);
                        return _Token.OpenBracket;
                    case ']':
                        Advance(1);
                        return _Token.CloseBracket;
                    case '\\':
                        {
                            int escaped = ReadUnicodeEscape();
                            if (escaped >= 0 && IsIdentifierStart(escaped))
                            {
                                int start = _position;
                                // Skips the six characters of the escape, since ReadUnicodeEscape
                                // left the cursor on the backslash.
                                Advance(6);
                                ReadIdentifierRest();
                                string word = StringExtension.substring(_text, start, _position);
                                return CreateWordToken(word);
                            }
                            // Not a usable escape: the lone backslash becomes an Unknow token and
                            // scanning resumes after it.
                            Advance(1);
                            return new _Token(_TokenKind.Unknow, "\\");
                        }
                    // Both quote kinds start a string; ReadString checks the opening character
                    // itself to find the matching close.
                    case '"':
                    case '\'':
                        return ReadString();
                    // Only a leading digit starts a number, so ".5" lexes as Dot then the number
                    // 5.
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        return ReadNumber();
                    case '.':
                        Advance(1);
                        return _Token.Dot;
                    case '@':
                        Advance(1);
                        return _Token.At;
                    case '(':
                        Advance(1);
                        return _Token.OpenParen;
                    case ')':
                        Advance(1);
                        return _Token.CloseParen;
                    case '+':
                        Advance(1);
                        return _Token.Plus;
                    case '-':
                        Advance(1);
                        return _Token.Minus;
                    case '*':
                        Advance(1);
                        return _Token.Asterisk;
                    case '/':
                        Advance(1);
                        return _Token.Slash;
                    // Two-character operators peek one unit ahead; CharAt returns 0 past the end,
                    // so a trailing "!" falls through to the single form.
                    case '!':
                        if (CharAt(_position + 1) == '=')
                        {
                            Advance(2);
                            return _Token.ExclamationEqual;
                        }
                        Advance(1);
                        return _Token.Exclamation;
                    case '=':
                        if (CharAt(_position + 1) == '=')
                        {
                            Advance(2);
                            return _Token.EqualEqual;
                        }
                        Advance(1);
                        // A lone "=" has no token of its own and comes back as Unknow, as do lone
                        // "&" and "|" below.
                        return new _Token(_TokenKind.Unknow, "=");
                    case '>':
                        if (CharAt(_position + 1) == '=')
                        {
                            Advance(2);
                            return _Token.GreaterThanEqual;
                        }
                        Advance(1);
                        return _Token.GreaterThan;
                    case '<':
                        if (CharAt(_position + 1) == '=')
                        {
                            Advance(2);
                            return _Token.LessThanEqual;
                        }
                        Advance(1);
                        return _Token.LessThan;
                    case '&':
                        if (CharAt(_position + 1) == '&')
                        {
                            Advance(2);
                            return _Token.AmpersandAmpersand;
                        }
                        Advance(1);
                        return new _Token(_TokenKind.Unknow, "&");
                    case '?':
                        Advance(1);
                        return _Token.Question;
                    case ':':
                        Advance(1);
                        return _Token.Colon;
                    case '|':
                        if (CharAt(_position + 1) == '|')
                        {
                            Advance(2);
                            return _Token.BarBar;
                        }
                        Advance(1);
                        return new _Token(_TokenKind.Unknow, "|");
                }

                // Checked only after the switch, so letters reach here while punctuation never
                // does.
                IToken identifier = ReadIdentifier(ch);
                if (identifier != null)
                {
                    return identifier;
                }

                if (IsWhiteSpace(ch))
                    Advance(1);
                else
                {
                    // Any other code point, including a non-ASCII letter, becomes a one-symbol
                    // Unknow token; CharSize makes the cursor skip both halves of a surrogate
                    // pair.
                    int size = CharSize(ch);
                    Advance(size);
                    return new _Token(_TokenKind.Unknow, GrapeCity.DataVisualization.TypeScript.String.fromCodePoint(ch));
                }
            }

            return _Token.EOF;
        }

        /// <summary>
        /// Returns null when the first code point cannot start an identifier, so ReadToken can try
        /// the other cases.
        /// </summary>
        private IToken ReadIdentifier(int first)
        {
            if (IsIdentifierStart(first))
            {
                int start = _position;
                Advance(CharSize(first));
                ReadIdentifierRest();
                // The token text is the raw slice from start to the cursor, so any escapes inside
                // it stay undecoded.
                string word = StringExtension.substring(_text, start, _position);
                return CreateWordToken(word);
            }
            return null;
        }

        private string ReadIdentifierRest()
        {
            string result = "";
            int start = _position;
            while (HasMore())
            {
                int ch = CodePointAt(_position);
                if (IsIdentifierPart(ch))
                {
                    Advance(CharSize(ch));
                    continue;
                }

                if (ch != '\\')
                    break;

                int escaped = ReadUnicodeEscape();
                if (escaped < 0 || !IsIdentifierPart(escaped))
                    break;

                // Accepted escape: skip its six characters, then flush the text read so far and
                // start a new piece.
                Advance(6);
                result += StringExtension.substring(_text, start, _position);
                start = _position;
            }

            result += StringExtension.substring(_text, start, _position);
            return result;
        }

        /// <summary>
        /// Keywords are matched case-sensitively, so "True" is an ordinary identifier.
        /// </summary>
        private IToken CreateWordToken(string word)
        {
            if (word == "true")
                return _Token.True;

            if (word == "false")
                return _Token.False;

            if (word == "null")
                return _Token.Null;

            return new _Token(_TokenKind.Identifier, word);
        }

        /// <summary>
        /// Reads digits, an optional fraction and an optional exponent with a sign. No digits are
        /// required after "." or "e", so "1." and "1e" both come out as number text.
        /// </summary>
        private IToken ReadNumber()
        {
            int start = _position;
            ReadDigits();

            if (CharAt(_position) == '.')
            {
                Advance(1);
                ReadDigits();
            }

            if (CharAt(_position) == 'e' || CharAt(_position) == 'E')
            {
                Advance(1);
                if (CharAt(_position) == '+' || CharAt(_position) == '-')
                    Advance(1);

                ReadDigits();
            }
            return new _Token(_TokenKind.NumberLiteral, StringExtension.substring(_text, start, _position));
        }

        /// <summary>
        /// Stops at the first non-digit; CharAt gives 0 at the end, which is not a digit.
        /// </summary>
        private string ReadDigits()
        {
            int start = _position;
            while (true)
            {
                int ch = CharAt(_position);
                if (!IsDigit(ch))
                    break;

                Advance(1);
            }
            return StringExtension.substring(_text, start, _position);
        }

        /// <summary>
        /// Scans to the matching quote. A backslash before another backslash or before the quote is
        /// skipped as a pair, so in 'it\'s' the inner quote does not end the string. The value
        /// keeps those backslashes.
        /// </summary>
        private IToken ReadString()
        {
            string value = null;
            int quote = CharAt(_position);
            Advance(1);
            int start = _position;
            while (HasMore())
            {
                int ch = CharAt(_position);
                if (ch == quote)
                {
                    value = StringExtension.substring(_text, start, _position);
                    Advance(1);
                    break;
                }
                if (ch == '\\')
                {
                    int next = CharAt(_position + 1);
                    if (next == '\\' || next == quote)
                    {
                        Advance(2);
                        continue;
                    }
                }
                Advance(1);
            }

            // value is set only when a closing quote was found, so an unterminated string gives an
            // Unknow token instead of a literal.
            if (value == null)
                return new _Token(_TokenKind.Unknow, "\u0026");

            return new _Token(_TokenKind.StringLiteral, value);
        }

        private int ReadUnicodeEscape()
        {
            if (_position + 2 < _length && CharAt(_position + 1) == 'u')
            {
                int start = _position;
                Advance(2);
                // Exactly four hex digits are required; fewer makes ReadHexDigits return an empty
                // string, which maps to -1.
                string hex = ReadHexDigits(4, false);
                int code;
                if (hex == null || hex == "")
                    code = -1;
                else
                    code = (int)Functions.parseInt(hex, 16);
                // Rewinding lets callers decide whether to consume the escape; they then
                // Advance(6) themselves.
                _position = start;
                return code;
            }
            return -1;
        }

        /// <summary>
        /// Collects up to count hex digit characters, or unlimited ones when unbounded is set, and
        /// returns them as text. If fewer than count are found, the text is empty.
        /// </summary>
        private string ReadHexDigits(double count, bool unbounded)
        {
            List<int> codes = new List<int>();
            while (codes.Count < count || unbounded)
            {
                int ch = CharAt(_position);
                if (ch >= 'A' && ch <= 'F')
                {
                    // Uppercase A-F are lowercased by adding 32, so "00E9" is returned as "00e9".
                    ch += 32;
                }
                else if ((ch < '0' || ch > '9') && (ch < 'a' || ch > 'f'))
                {
                    break;
                }
                ArrayExtension.push<int>(codes, new int[] { ch });
                Advance(1);
            }
            if (codes.Count < count)
                codes = new List<int>();
            return GrapeCity.DataVisualization.TypeScript.String.fromCharCode(ArrayExtension.toArray<int>(codes));
        }

        /// <summary>
        /// Code points from 0x10000 up occupy a surrogate pair in UTF-16.
        /// </summary>
        private int CharSize(int code)
        {
            return code >= 0x10000 ? 2 : 1;
        }

        /// <summary>
        /// Returns a single UTF-16 unit, or 0 outside the text so lookahead never throws.
        /// </summary>
        private int CharAt(int index)
        {
            string text = _text;
            if (index < 0 || index >= text.Length)
                return 0;

            return StringExtension.charCodeAt(text, index);
        }

        /// <summary>
        /// Joins a valid surrogate pair into one code point. A lone or unpaired high surrogate is
        /// returned as it is, and 0 comes back outside the text.
        /// </summary>
        private int CodePointAt(int index)
        {
            string text = _text;
            int length = text.Length;
            if (index < 0 || index >= length)
                return 0;

            int high = StringExtension.charCodeAt(text, index);
            if (high < 0xD800 || high > 0xDBFF || length <= index + 1)
                return high;

            int low = StringExtension.charCodeAt(text, index + 1);
            if (low < 0xDC00 || low > 0xDFFF)
                return high;

            // For example high 0xD83D and low 0xDE00 give 0x3D*0x400 + 0x200 + 0x10000 = 0x1F600.
            return (high - 0xD800) * 0x400 + low - 0xDC00 + 0x10000;
        }

        /// <summary>
        /// ASCII whitespace plus Unicode spaces, line and paragraph separators, and the byte order
        /// mark.
        /// </summary>
        private bool IsWhiteSpace(int code)
        {
            switch (code)
            {
                case ' ':
                case '\t':
                case '\n':
                case '\v':
                case '\f':
                case '\r':
                case 0x00A0:
                case 0x1680:
                case 0x180E:
                case 0x2028:
                case 0x2029:
                case 0x202F:
                case 0x205F:
                case 0x3000:
                case 0xFEFF:
                    return true;
            }
            // Covers the run of Unicode spaces from 0x2000 to 0x200A.
            return code >= 0x2000 && code <= 0x200A;
        }

        private bool IsDigit(int code)
        {
            return code >= '0' && code <= '9';
        }

        /// <summary>
        /// Only ASCII letters and underscore can start an identifier; IsIdentifierPart below also
        /// allows digits.
        /// </summary>
        private bool IsIdentifierStart(int code)
        {
            return (code >= 'A' && code <= 'Z') || (code >= 'a' && code <= 'z') || code == '_';
        }

        private bool IsIdentifierPart(int code)
        {
            return (code >= 'A' && code <= 'Z') || (code >= 'a' && code <= 'z') || (code >= '0' && code <= '9') || code == '_';
        }
    }
}
