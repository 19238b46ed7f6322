/*
 * Root Dv view: reaches its definition, plot areas, header and footer, loads data sources, lays
 * out data and queries point views by condition string.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Util;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// IDisposable resolves to the Chart namespace type with dispose, not System.IDisposable,
    /// despite using System.
    /// </summary>
    public interface IDvView : IView, IQueryInterface, IRectangleView, IRectangleLayoutView, IDisposable, IWithSelectedStyleOption, IWithUnselectedStyleOption, IViewWithHitTest
    {
        IDvDefinition _getDvDefinition();
        IReadOnlyList<IPlotAreaView> _getPlotAreaViews();
        IHeaderView _getHeaderView();
        IFooterView _getFooterView();
        void _loadDataSources(IDataSourceDictionary dataSources);
        List<IPointView> _query(string condition);
        void _layoutData();
    }

    public delegate IDvView IDvViewBuilderCallback<TDefinition>(TDefinition dvDefinition) where TDefinition : class, IDvDefinition;
}
