using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A group of text series on a cartesian plot.
    /// </summary>
    public interface ITextCartesianGroupView : ICartesianGroupView
    {
        IReadOnlyList<ITextCartesianSeriesView> _getSeriesViews();
    }
}
