using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	internal class _TemplateSyntaxExpression : _SyntaxExpression, ITemplateSyntaxExpression
    {
        private List<ITemplateSegment> _segments;

        public _TemplateSyntaxExpression(string expression, List<ITemplateSegment> segments) : base(expression)
        {
            this.segments = segments;
        }

        public List<ITemplateSegment> segments
        {
            get { return _segments; }
            private set { _segments = value; }
        }
    }
}
