using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Picks the point views a parsed point path names: a point view is kept when any step of the
    /// path matches it at its index among all the point views.
    /// </summary>
    public class PointViewPointPathBuilder
    {
        private readonly List<IDataPointPointPathExpression> _expressions;

        public PointViewPointPathBuilder(List<IDataPointPointPathExpression> expressions)
        {
            this._expressions = expressions;
        }

        public List<IPointView> _build(List<IPointView> pointViews)
        {
            var result = new List<IPointView>();
            int count = pointViews.Count;
            for (int i = 0; i < count; i++)
            {
                foreach (var expression in this._expressions)
                {
                    if (expression._isMatched(pointViews[i], i, count))
                    {
                        result.Add(pointViews[i]);
                        break;
                    }
                }
            }
            return result;
        }
    }
}
