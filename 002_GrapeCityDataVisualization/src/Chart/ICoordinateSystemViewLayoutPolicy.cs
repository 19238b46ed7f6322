/*
 * Carries the result of laying out a coordinate system view and supplies the default layout policy
 * for polar views. The policy narrows a general view to a polar one, where a view of another kind
 * gives null, then reports the whole given rectangle as the plot's logical area.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/**
	 * @internal
	 */
	public class _CoordinateSystemLayoutResult : ICoordinateSystemLayoutResult
	{
		public _CoordinateSystemLayoutResult(IRectangle plotLogicRect, IRectangle? plotRect)
		{
			_plotLogicRect = plotLogicRect;
			_plotRect = plotRect;
		}
		public IRectangle _plotLogicRect { get; private set; }
		public IRectangle? _plotRect { get; private set; }
	}

	/**
	 * @internal
	 */
	public class _DefaultPolarCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IPolarCoordinateSystemView>
	{
		protected override IPolarCoordinateSystemView? _convertCoordinateSystemView(ICoordinateSystemView view)
		{
			return view as IPolarCoordinateSystemView;
		}
		protected override ICoordinateSystemLayoutResult? _layoutCoordinateSystemView(IPolarCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
		{
			// Render and context are not consulted, and the plot rectangle is left null.
			return new _CoordinateSystemLayoutResult(rectangle.clone(), null);
		}
	}
}
