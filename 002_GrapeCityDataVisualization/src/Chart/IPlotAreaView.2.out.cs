// Copies kept out of the build, moved unchanged from IPlotAreaView.2.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// View of a plot area; it loads data sources and lays out the plot and legend views inside it.
    /// </summary>
    public interface IPlotAreaView : ILayoutListView, IRectangleView, IQueryShowTrackerViewModel, IViewModel
    {
        /// <summary>
        /// Colour iterator that the plots in this area share.
        /// </summary>
        IColorIterator _colorIterator { get;  }
        IPlotAreaDefinition _getDefinition();
        IDvView _getDvView();
        List<IPlotView> _getPlotViews();
        List<ILegendView> _getLegendViews();
        /// <summary>
        /// Loads the data sources before data layout takes place.
        /// </summary>
        void _loadDataSources(IDataSourceDictionary dataSources);
        void _layoutData();
        /// <summary>
        /// Shows whether the data needs to be laid out again.
        /// </summary>
        bool _isDataDirty { get; set; }
    }
}
