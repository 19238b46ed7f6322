using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The series views of one group view that share the value encoding and the detail encoding, so
    /// they are stacked, clustered or scaled to percentages together.
    /// </summary>
    internal class _SeriesViewGroup
    {
        public _SeriesViewGroup(IValueEncodingDefinition xValueDefinition, ISingleFieldDetailEncodingDefinition detailValueDefinition, List<ICartesianSeriesView> seriesViews, ICartesianGroupView groupView)
        {
            this.xValueDefinition = xValueDefinition;
            this.detailValueDefinition = detailValueDefinition;
            this.seriesViews = seriesViews;
            this.groupView = groupView;
        }

        public IValueEncodingDefinition xValueDefinition { get; private set; }

        public ISingleFieldDetailEncodingDefinition detailValueDefinition { get; private set; }

        public List<ICartesianSeriesView> seriesViews { get; private set; }

        public ICartesianGroupView groupView { get; private set; }
    }
}
