/*
 * Disposable layout view for a list of plots. It exposes its own rectangle, a separate rectangle
 * for data labels and its coordinate system views, and it can return the coordinate system view
 * that matches a given coordinate system definition.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListLayoutView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel,
        ILayoutView, IIdentityView, IViewWithHasSelection, IDisposable
    {
        IRectangle _rectangle();

        List<ICoordinateSystemView> _coordinateSystemViews();

        IRectangle _dataLabelsRectangle();

        ICoordinateSystemView _coordinateSystemView(ICoordinateSystemDefinition coordinateSystemDefinition);
        
    }
}
