/*
 * Builds Excel formula segments for the template system. A synchronized factory creates the shared
 * instance, which parses with the shared default Excel syntax engine. It returns a segment only
 * when parsing succeeds, so text without a leading '=' or '-' is left to other builders.
 */
using System.Runtime.CompilerServices;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelTemplateSegmentBuilder: ITemplateSegmentBuilder
    {
        static _ExcelTemplateSegmentBuilder _defaultTemplateSegmentBuilder_ = null;
        readonly _ExcelSyntaxEngine _defaultSyntaxEngine = _ExcelSyntaxEngine._getDefaultSyntaxEngine();

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _ExcelTemplateSegmentBuilder _defaultTemplateSegmentBuilder()
        {
            if (_defaultTemplateSegmentBuilder_ == null)
            {
                _defaultTemplateSegmentBuilder_ = new _ExcelTemplateSegmentBuilder();
            }
            return _defaultTemplateSegmentBuilder_;
        }

        public ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null)
        {
            // Null or empty text is rejected before parsing.
            if (segmentExpression == null || segmentExpression.Length <= 0)
            {
                return null;
            }

            ISyntaxExpression syntaxExpression = _defaultSyntaxEngine.parse(segmentExpression);
            if (syntaxExpression != null)
            {
                return new _ExcelSegmentExpressTemplate(syntaxExpression, _defaultSyntaxEngine, format);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only to its own class name.
            if (name == typeof(_ExcelTemplateSegmentBuilder).Name)
            {
                return this;
            }
            return null;
        }
    }
}
