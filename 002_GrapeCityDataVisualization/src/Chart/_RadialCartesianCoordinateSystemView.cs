/*
 * Lays out and draws a cartesian coordinate system arranged around a center. _layoutContent runs
 * the layout policy and keeps the plot's logical center. It then rebuilds and lays out the
 * horizontal and vertical axis groups, runs the base layout, and finally rebuilds the donut
 * background shapes. _layoutPlotViews hands the stored center to every plot view. Rendering draws
 * the donuts only on passes that do not render labels.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianCoordinateSystemView<TOwnerView> :
		_BaseCartesianCoordinateSystemView<TOwnerView>,
		IRadialCartesianCoordinateSystemView
		where TOwnerView : class, ILayoutView
	{
		/// <summary>
		/// Center of the plot's logical rectangle from the last layout; it keeps its old value when
		/// the policy returns no result.
		/// </summary>
		IPoint center;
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
            var result = _getLayoutPolicy()._layoutCoordinateSystem(render, rectangle, context, this);
            if (result != null)
            {
                var plotLogicRect = result._plotLogicRect;
                center = plotLogicRect.center;
            }

            var horizontalAxesView = _horizontalAxesView();
            var verticalAxesView = _verticalAxesView();

            // The groups are emptied before they are refilled, so axes from an earlier layout are
            // not added twice; axes whose scale model has no scale are left out.
            horizontalAxesView._clear();
            verticalAxesView._clear();

            _getHorizontalAxisViews().filter(axisView => axisView._scaleModel._hasScale())
                .forEach(axisView => horizontalAxesView._add(axisView));
            _getVerticalAxisViews().filter(axisView => axisView._scaleModel._hasScale())
                .forEach(axisView => verticalAxesView._add(axisView));

            horizontalAxesView._layout(render,rectangle,context);
            verticalAxesView._layout(render,rectangle,context);

            base._layoutContent(render, rectangle, context);
			_layoutGraphicsShapes();
		}

		protected virtual void _layoutGraphicsShapes()
		{
			_graphicsShapes.setLength(0);
			var style = _buildStyle();

			// Shapes from the previous layout are already dropped. With a transparent fill and no
			// positive stroke width nothing would show, so the list stays empty.
			if (_ColorUtility._isTransparent(style.fill) && (style.strokeWidth == null || style.strokeWidth <= 0))
				return;

			foreach (var axisView in _getVerticalAxisViews())
			{
				if (axisView is IRadialAxisView)
				{
					var radialAxisView = axisView as IRadialAxisView;
					// The inner radius is a fraction of the outer one: with _radius 100 and
					// _innerRadius 0.5, the donut hole has radius 50.
					_graphicsShapes.push(new _DonutGraphicsShape(radialAxisView._cx, radialAxisView._cy, radialAxisView._radius,
                        radialAxisView._innerRadius * radialAxisView._radius, radialAxisView._startAngle(), radialAxisView._sweep, style));
				}
			}
		}

		protected override void _layoutPlotViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// Each plot view gets the center captured in _layoutContent before the base class lays
			// it out.
			foreach (var plotView in _getPlotViews())
			{
				(plotView as ICartesianPlotView)._setCenter(center);
			}
			base._layoutPlotViews(render, rectangle, context);
		}

		public override void _renderCartesianSystem(IRender render, IRenderContext context)
		{
			// The background donuts are skipped on label passes, so they are not painted again
			// over the data.
			if (!context._renderLabel)
			{
				foreach (var graphicsShape in _graphicsShapes)
				{
					if (graphicsShape is IDonutGraphicsShape)
						graphicsShape._draw(render);
				}
			}
		}

		/// <summary>
		/// Starts with no fill and the default border stroke, then lets the plot area's
		/// innerPlotAreaStyle option override either one.
		/// </summary>
		protected IStyle _buildStyle()
		{
			var cssStyle = _StyleUtility._buildStyle();
			_StyleUtility._applyFill(cssStyle, _CssColor._none());
			_StyleUtility._applyStrokeStyle(cssStyle, _ViewUtility._defaultBorderStyle());
			_OptionUtility._applyStyleOption(cssStyle, _getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);
			return cssStyle;
		}

		/// <summary>
		/// Walks the horizontal axis views as radial axes and stops before the next view once the
		/// context's _cancel is set; a view that is not an IRadialAxisView reaches the callback as
		/// null.
		/// </summary>
		public void _traverseRayAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
			where TContext : ITraverseContext
		{
			var views = _getHorizontalAxisViews();
			foreach (var view in views)
			{
				if (context != null && context._cancel)
					return;
				callback(view as IRadialAxisView, context);
			}
		}

		public void _traverseCircleAxisView<TContext>(ITraverseCallbackWithContext<IRadialAxisView, TContext> callback, TContext context)
			where TContext : ITraverseContext
		{
			var views = _getVerticalAxisViews();
			foreach (var view in views)
			{
				if (context != null && context._cancel)
					return;
				callback(view as IRadialAxisView, context);
			}
		}
	}
}
