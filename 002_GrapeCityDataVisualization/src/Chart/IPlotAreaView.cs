/*
 * View of a plot area that links back to its definition and its dv view and lists its plot views
 * and legend views. It also exposes a color iterator, methods to load data sources and lay out
 * data, and a settable data dirty flag, and it is IDisposable.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, ILayoutListView,
        IRectangleView, IRectangleLayoutView, IIdentityView, IDisposable, IViewWithHasSelection
    {
        IColorIterator _colorIterator { get; }
        IPlotAreaDefinition _getDefinition();
        IDvView _getDvView();
        List<IPlotView> _getPlotViews();
        List<ILegendView> _getLegendViews();
        void _loadDataSources(IDataSourceDictionary dataSources);
        void _layoutData();
        bool _isDataDirty { get; set; }
    }
}
