// Copies kept out of the build, moved unchanged from ILegendListView.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;

    public interface ILegendListViewBuilder
    {
        /// <summary>
        /// Built from a legend layer view and the legend views it will hold.
        /// </summary>
        ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews);
    }
}
