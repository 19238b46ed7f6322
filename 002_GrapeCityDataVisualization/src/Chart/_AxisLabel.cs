/*
 * Wraps a list of axis label views and hands them back as label models. queryInterface resolves no
 * interface and always returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabel : IAxisLabel, IQueryInterface
    {
        private readonly List<IAxisLabelView> _axisLabelViews;

        public _AxisLabel(List<IAxisLabelView> axisLabelViews)
        {
            this._axisLabelViews = axisLabelViews;
        }

        public List<IAxisLabelModel> labels()
        {
            return (this._axisLabelViews).asArray<IAxisLabelModel>();
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
