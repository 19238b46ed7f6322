/*
 * Declares the top-level chart view and the delegate that builds it from a definition. The view
 * exposes its definition, its plot area, header and footer views and its widget layer. It walks
 * plot areas or plots through a callback with a caller-supplied context. It also loads data
 * sources, lays out data, queries point views with a condition string and selects point models
 * under an extra kind string.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	# region IDvPlotView
	/// <summary>
	/// IDisposable resolves to this namespace's own interface rather than System.IDisposable, so
	/// implementers supply lowercase dispose().
	/// </summary>
	public interface IDvView : IRectangleView, IView, IQueryInterface, IRectangleLayoutView, IDisposable, IViewModel, IModel,
		IWithSelectedStyleOption, IWithUnselectedStyleOption
	{
		IDvDefinition _getDefinition();
		/// <summary>
		/// TContext is only constrained to ITraverseContext, so a caller can pass a derived type
		/// such as IContainTraverseContext, and the callback receives that same type.
		/// </summary>
		void _traversePlotAreaView<TContext>(ITraverseCallbackWithContext<IPlotAreaView, TContext> callback, TContext context) where TContext:ITraverseContext;
		void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context) where TContext:ITraverseContext;

		void _loadDataSources(IDataSourceDictionary dataSources);

		List<IPointView> _query(string condition);
		void _select(List<IPointModel> points, string additionalKind);
		void _layoutData();

		_WidgetLayer _widgetLayer();

		IReadOnlyList<IPlotAreaView> _getPlotAreaViews();
		IHeaderView _getHeaderView();
		IFooterView _getFooterView();
	}

	public delegate IDvView IDvViewBuilderCallback<TDefinition>(TDefinition dvDefinition)
		where TDefinition : IDvDefinition;
	#endregion
}
