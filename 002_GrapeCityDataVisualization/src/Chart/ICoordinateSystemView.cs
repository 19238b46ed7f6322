/*
 * View of a coordinate system. It links its definition to its layout view and plot views, holds
 * horizontal and vertical view sizes, and resets, lays out and loads data. It is disposable.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemView :
        IView, IIdentityView, IRectangleLayoutView, IViewWithHitTest,  IDisposable, IModel, ILoadDataSource
    {
        ICoordinateSystemDefinition _getCoordinateSystemDefinition();

        ILayoutView _getLayoutView();
        IPlotListView _getPlotListView();

        IReadOnlyList<IPlotView> _getPlotViews();

        /// <summary>
        /// Each view size is read and written through its own getter and setter pair.
        /// </summary>
        double _getHorizontalViewSize();

        void _setHorizontalViewSize(double value);

        double _getVerticalViewSize();
        void _setVerticalViewSize(double value);

        IRectangle _rectangle();

        /// <summary>
        /// Resetting data and laying out data are separate calls.
        /// </summary>
        void _resetData();
        void _layoutData();

        void _loadDataSource(IDataSource dataSource);
    }
}
