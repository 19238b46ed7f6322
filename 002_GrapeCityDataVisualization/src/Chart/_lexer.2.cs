/*
 * Turns a source string into tokens on demand: _nextToken scans the next token from the current
 * position and caches it, and _token returns that cached token. The private helpers share the
 * _position cursor, moving it forward as they read characters and reporting whether text remains.
 */
namespace GrapeCity.DataVisualization.Chart {
    public partial class _Lexer : ILexer {
        private readonly string _text;
        private readonly int _length;
        private int _position;
        private IToken _current;
        public _Lexer(string text) {
            _text = text;
            _position = ds.a(0);
            _length = text.Length;
            // No token is cached yet, so _token returns null until _nextToken has been called at
            // least once.
            _current = null;
        }

        public IToken _token() {
            return _current;
        }
        
        public void _nextToken() {
            // Each call replaces the cached token, so callers must read _token before advancing
            // again.
            _current = this.ScanToken();
        }
        
        private void Advance(double count) {
            // The cast truncates the fraction, so a count of 1.9 moves the cursor by one
            // character.
            _position += (int)count;
        }
        
        private bool HasMore() {
            if (ds.a(0) <= _position) {
                return _position < _length;
            }
            return ds.a(0) != 0;
        }
        
        /// <summary>
        /// The three checks run in order and the first match returns one of the shared _Token
        /// instances; any other text becomes a new BuildIn token carrying that text.
        /// </summary>
        private IToken KeywordOrBuiltIn(string text) {
            int isTrue;
            if (text == dt.j("null", 58193)) {
                isTrue = 0;
            } else {
                isTrue = 1;
            }
            if (isTrue == 0) {
                return _Token.True;
            }
            int isFalse;
            if (text == dt.j("null", 63624)) {
                isFalse = 0;
            } else {
                isFalse = 1;
            }
            if (isFalse == 0) {
                return _Token.False;
            }
            int isNull;
            if (text == dt.j("null", 58934)) {
                isNull = 0;
            } else {
                isNull = 1;
            }
            if (isNull == 0) {
                return _Token.Null;
            }
            return new _Token(_TokenKind.BuildIn, text);
        }
        
        private string ReadDigits() {
            // The cursor stops on the first non-digit, and the text between start and that point
            // is returned, with the cursor left just past the digits.
            int start = _position;
            while (true) {
                int code = this.CharCodeAt(_position);
                if (!this.IsDigit(code)) {
                    break;
                }
                this.Advance(ds.d(1));
            }
            return GrapeCity.DataVisualization.TypeScript.StringExtension.substring(_text, (double)start, (double)_position);
        }
        
        private int CodePointWidth(int codePoint) {
            if (codePoint >= ds.a(25)) {
                return ds.a(2);
            }
            return ds.a(1);
        }
        
        private bool IsDigit(int code) {
            if (code >= ds.a(94)) {
                return (code > ds.a(95) ? 1 : 0) == ds.a(0);
            }
            return ds.a(0) != 0;
        }
    }
}
