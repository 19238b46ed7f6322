// Copies kept out of the build, moved unchanged from CoordinateSystem.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Factory contract for coordinate system definitions. It is fed a plot list layout definition,
	/// a type string and optional horizontal and vertical alignments, either of which may be null.
	/// </summary>
	public interface ICoordinateSystemDefinitionBuilder : IQueryInterface
	{
		ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type,
			HAlign? hAlign, VAlign? vAlign);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	#endregion

	#region LayoutPolicy

	/// <summary>
	/// Outcome of laying out a coordinate system: two rectangles, one logical and one for the plot,
	/// which the caller reads after the layout policy has run.
	/// </summary>
	public interface ICoordinateSystemLayoutResult
	{
		IRectangle _plotLogicRect { get; }
		IRectangle _plotRect { get; }
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Lays out the given coordinate system view inside the given rectangle, with the render and
	/// context passed through, and returns the rectangles as a layout result.
	/// </summary>
	public interface ICoordinateSystemViewLayoutPolicy
	{
		ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView coordinateSystemView);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	public interface ICoordinateSystemViewLayoutPolicyBuilder : IQueryInterface
	{
		ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option);
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	#endregion

	#region CoordinateSystemView

	/// <summary>
	/// View side of a coordinate system. It holds its plot views, which are added one at a time,
	/// and a horizontal and a vertical view size that are read and set separately.
	/// </summary>
	public interface ICoordinateSystemView : IView, IQueryInterface, IIdentityView,
		IRectangleLayoutView, IDisposable, IModel
	{
		ICoordinateSystemDefinition _getDefinition();

		ILayoutView _getLayoutView();
		IPlotListView _getPlotListView();
		IPlotView[] _getPlotViews();
		void _addPlotView(IPlotView plotView);

		double _getHorizontalViewSize();
		void _setHorizontalViewSize(double value);
		double _getVerticalViewSize();
		void _setVerticalViewSize(double value);

		IRectangle _rectangle();

		//layout
		void _resetData();
		void _layoutData();
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Definition a view is built from: its type and alignments, its plugins, the plot and axis
	/// definitions it holds and the builder for its view. Data schemas are looked up by name.
	/// </summary>
	public interface ICoordinateSystemDefinition : IWithDvConfigOption, IWithPlotAreaOption
	{
		string _type { get; }
		HAlign? _hAlign { get; }
		VAlign? _vAlign { get; }

		PluginCollection _pluginCollection { get; }

		List<IPlotDefinition> _plotDefinitions { get; }
		List<IAxisDefinition> _axisDefinitions { get; }

		ICoordinateSystemViewBuilder _viewBuilder { get; }

		string _getType();
		IDataSchema _findDataSchema(string name);
	}
}
