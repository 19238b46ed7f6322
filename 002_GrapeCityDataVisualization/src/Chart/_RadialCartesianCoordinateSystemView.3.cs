/*
 * Lays out and draws a radial coordinate system. Layout first runs the layout policy, keeps the
 * center of the plot rectangle and rebuilds both axis containers from the axis views that have a
 * scale. It then lays out the vertical axes before the horizontal ones, builds a donut background
 * for each radial vertical axis, and only then calls the base layout. The base layout reaches the
 * plot-view layout, where the stored center is handed to every plot view. The donuts are drawn
 * only in the pass that does not render labels, and two traversal methods walk the horizontal and
 * vertical axis views and stop when the context is cancelled.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RadialCartesianCoordinateSystemView<TOwnerView> : _BaseCartesianCoordinateSystemView<TOwnerView>, IRadialCartesianCoordinateSystemView
		where TOwnerView : class, ILayoutView
	{
		/// <summary>
		/// Set from the plot rectangle's center during layout, and left unchanged when the policy
		/// returns no result.
		/// </summary>
		IPoint _centerPoint;
		protected List<IGraphicsShape> _graphicsShapes = new List<IGraphicsShape>();

		public _RadialCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
		{
		}

		protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
		{
			return new _DefaultRadialCartesianCoordinateSystemViewLayoutPolicy();
		}


		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var result = this._getLayoutPolicy()._layoutCoordinateSystem(render, rectangle, context, this);
			if (result != null)
			{
				this._centerPoint = result._plotLogicRect.center;
			}
			var axesView = this._horizontalAxesView();
			var verticalAxisView = this._verticalAxesView();
			// Both containers are cleared before they are refilled, so repeated layouts do not add
			// the same axes again.
			axesView._clear();
			verticalAxisView._clear();
			this._getHorizontalAxisViews().filter(a => a._scaleModel._hasScale()).forEach(a => axesView._add(a));
			this._getVerticalAxisViews().filter(a => a._scaleModel._hasScale()).forEach(a => verticalAxisView._add(a));

			//AxisView布局
			verticalAxisView._layout(render, rectangle, context);
			axesView._layout(render, rectangle, context);

			// This runs after the axis layout, so the donuts are built from the axis views'
			// center, radius and angles.
			this._layoutGraphicsShapes();

			base._layoutContent(render, rectangle, context);
		}

		protected virtual void _layoutGraphicsShapes()
		{
			// The list is emptied on every layout, so old shapes do not stay when the early return
			// below is taken.
			this._graphicsShapes.setLength(0);

			var style = this._buildStyle();
			// With a transparent fill and no stroke nothing would show, so no shapes are created.
			if (_ColorUtility._isTransparent(style.fill) && style.strokeWidth == 0)
			{
				return;
			}

			foreach (var circleAxis in this._getVerticalAxisViews())
			{
				if (circleAxis is IRadialAxisView)
				{
					var radialAxisView = circleAxis as IRadialAxisView;
					// The inner radius is _innerRadius scaled by _radius, so with a radius of 100
					// and an _innerRadius of 0.4 the hole is 40.
					this._graphicsShapes.push(new _DonutGraphicsShape(
						radialAxisView._cx,
						radialAxisView._cy,
						radialAxisView._radius,
						radialAxisView._innerRadius * radialAxisView._radius,
						radialAxisView._startAngle(),
						radialAxisView._sweep,
						style
					));
				}
			}
		}

		protected override void _layoutPlotViews(IRender render, IRectangle rectangle, IRenderContext context)
		{

			// Every plot view is cast to ICartesianPlotView and given the center before the base
			// layout runs.
			foreach (var plotView in this._getPlotViews())
			{
				(plotView as ICartesianPlotView)._setCenter(this._centerPoint);
			}

			base._layoutPlotViews(render, rectangle, context);

		}

		public override void _renderCartesianSystem(IRender render, IRenderContext context)
		{
			// The backgrounds are drawn only in the pass that is not rendering labels.
			if (!context._renderLabel)
			{
				foreach (var graphicsShape in this._graphicsShapes)
				{
					if (graphicsShape is IDonutGraphicsShape)
					{
						graphicsShape._draw(render);
					}
				}
			}
		}

		protected IStyle _buildStyle()
		{
			var style = _StyleUtility._buildStyle();
			// Defaults to no fill and the default border stroke, and the inner plot area style
			// option is applied last, so it overrides both.
			_StyleUtility._applyFill(style, _CssColor._none());
			_StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());
			_OptionUtility._applyStyleOption(style, this._getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);
			return style;
		}

		public void _traverseRayAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
			where TContext : class, ITraverseContext
		{
			foreach (var view in this._getHorizontalAxisViews())
			{
				// The cancel flag is checked before each callback, so a callback that sets _cancel
				// stops the walk after its own item, and a null context never cancels.
				if (context != null && context._cancel)
				{
					return;
				}
				// The cast uses as, so a view that is not an IRadialAxisView reaches the callback
				// as null.
				callback(view as IRadialAxisView, context);
			}
		}

		public void _traverseCircleAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
			where TContext : class, ITraverseContext
		{
			foreach (var view in this._getVerticalAxisViews())
			{
				if (context != null && context._cancel)
				{
					return;
				}
				callback(view as IRadialAxisView, context);
			}
		}
	}
}
