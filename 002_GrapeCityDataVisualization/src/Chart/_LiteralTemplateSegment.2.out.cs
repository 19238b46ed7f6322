// Copies kept out of the build, moved unchanged from _LiteralTemplateSegment.2.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Shared builder that parses a segment expression with the default token syntax engine. It
    /// wraps the parsed expression, the engine and the format in a _TokenReferenceTemplateSegment.
    /// </summary>
    public class _TokenTemplateSegmentBuilder : ITemplateSegmentBuilder, IQueryInterface {
        private static _TokenTemplateSegmentBuilder _instance;
        /// <summary>
        /// Synchronized locks the whole static method, so concurrent first calls cannot create two
        /// instances.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _TokenTemplateSegmentBuilder _defaultTemplateSegmentBuilder() {
            if (_instance == null) {
                _instance = new _TokenTemplateSegmentBuilder();
            }
            return _instance;
        }
        private readonly _TokenSyntaxEngine _engine = _TokenSyntaxEngine._defaultSyntaxEngine();
        public ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null) {
            // A null or empty expression returns null. So does an expression the engine fails to
            // parse.
            if (segmentExpression == null || segmentExpression.Length <= 0) {
                return null;
            }
            ITokenSyntaxExpression expression = this._engine.parse(segmentExpression);
            if (expression == null) {
                return null;
            }
            return new _TokenReferenceTemplateSegment(expression, this._engine, format);
        }
        /// <summary>
        /// Only the exact name "ITemplateSegmentBuilder" returns this builder. Any other name
        /// returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "ITemplateSegmentBuilder") {
                return this;
            }
            return null;
        }
    }
}
