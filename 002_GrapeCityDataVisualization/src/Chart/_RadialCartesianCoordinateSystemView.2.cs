/*
 * Radial Cartesian coordinate-system view. _layoutContent runs the layout policy and records the
 * plot area's center. It rebuilds the horizontal and vertical axes views from the axes that have a
 * scale, runs the base layout, lays out both axes views, and then turns each radial vertical axis
 * into a donut background shape. _layoutPlotViews passes the stored center to every plot view.
 * _renderCartesianSystem draws those donut shapes only when the pass is not rendering labels. The
 * traverse methods visit horizontal axes as ray axes and vertical axes as circle axes.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using System.Text.Json;
	using GrapeCity.DataVisualization.TypeScript;

	public class _RadialCartesianCoordinateSystemView : GrapeCity.DataVisualization.Chart._BaseCartesianCoordinateSystemView, GrapeCity.DataVisualization.Chart.IRadialCartesianCoordinateSystemView
	{
		/// <summary>
		/// Rebuilt on each layout by _layoutGraphicsShapes and read by _renderCartesianSystem.
		/// </summary>
		protected System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IGraphicsShape> _graphicsShapes = new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IGraphicsShape>();
		/// <summary>
		/// Stays at its earlier value, or null, when the layout policy returns no result.
		/// </summary>
		private GrapeCity.DataVisualization.Chart.IPoint _center;
		public _RadialCartesianCoordinateSystemView(GrapeCity.DataVisualization.Chart.ILayoutView ownerView, GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition coordinateSystemDefinition) : 
				base(ownerView, coordinateSystemDefinition)
		{

		}
		protected override GrapeCity.DataVisualization.Chart.ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
		{
			return new GrapeCity.DataVisualization.Chart._DefaultRadialCartesianCoordinateSystemViewLayoutPolicy();
		}
		protected override void _layoutContent(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRectangle rectangle, GrapeCity.DataVisualization.Chart.IRenderContext context)
		{
			// The center comes from the plot logic rectangle, not from the full rectangle passed
			// in.
			GrapeCity.DataVisualization.Chart.ICoordinateSystemLayoutResult cr = this._getLayoutPolicy()._layoutCoordinateSystem(render, rectangle, context, this);
			if (cr != null)
			{
				GrapeCity.DataVisualization.Chart.IRectangle plotAreaRect = cr._plotLogicRect;
				this._center = plotAreaRect.center;
			}
			// Both axes views are emptied first, so axes from an earlier layout do not pile up.
			// Only axes whose scale model has a scale are added back.
			GrapeCity.DataVisualization.Chart.IAxesView view = this._horizontalAxesView();
			view._clear();
			GrapeCity.DataVisualization.Chart.IAxesView view2 = this._verticalAxesView();
			view2._clear();
			this._getHorizontalAxisViews().filter((GrapeCity.DataVisualization.Chart.IAxisView axis) => axis._scaleModel._hasScale()).forEach((GrapeCity.DataVisualization.Chart.IAxisView axis) => 
			{
				view._add(axis);
			});
			this._getVerticalAxisViews().filter((GrapeCity.DataVisualization.Chart.IAxisView axis) => axis._scaleModel._hasScale()).forEach((GrapeCity.DataVisualization.Chart.IAxisView axis) => 
			{
				view2._add(axis);
			});
			// The base layout runs before the axes views are laid out, and the shapes are built
			// last, after axis geometry is computed.
			base._layoutContent(render, rectangle, context);
			view._layout(render, rectangle, context);
			view2._layout(render, rectangle, context);
			this._layoutGraphicsShapes();
		}
		/// <summary>
		/// If the fill is transparent and the stroke width is missing, zero or negative, the list
		/// stays empty because nothing would be visible. Otherwise each radial vertical axis gives
		/// one donut. Its inner radius is the axis's _innerRadius times _radius; for example, 0.5
		/// and 120 give 60.
		/// </summary>
		protected virtual void _layoutGraphicsShapes()
		{
			// Clearing first keeps shapes from an earlier layout from being drawn again.
			this._graphicsShapes.setLength(0);
			GrapeCity.DataVisualization.Chart.IStyle style = this._buildStyle();
			if (GrapeCity.DataVisualization.Chart._ColorUtility._isTransparent(style.fill))
			{
				double? w = style.strokeWidth;
				if (!w.HasValue || w.Value <= 0)
				{
					return;
				}
			}
			using (System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IAxisView>.Enumerator enumerator = this._getVerticalAxisViews().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GrapeCity.DataVisualization.Chart.IAxisView a = enumerator.Current;
					if (a is GrapeCity.DataVisualization.Chart.IRadialAxisView)
					{
						GrapeCity.DataVisualization.Chart.IRadialAxisView ra = a as GrapeCity.DataVisualization.Chart.IRadialAxisView;
						this._graphicsShapes.push(new GrapeCity.DataVisualization.Chart._DonutGraphicsShape(ra._cx, ra._cy, ra._radius, ra._innerRadius * ra._radius, ra._startAngle(), ra._sweep, style));
					}
				}
			}
		}
		/// <summary>
		/// Every plot view gets the center captured during _layoutContent before the base layout of
		/// the plot views runs.
		/// </summary>
		protected override void _layoutPlotViews(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRectangle rectangle, GrapeCity.DataVisualization.Chart.IRenderContext context)
		{
			GrapeCity.DataVisualization.Chart.IPlotView[] pvs = this._getPlotViews();
			for (int i = 0; i < pvs.Length; i++)
			{
				((pvs[i] as GrapeCity.DataVisualization.Chart.ICartesianPlotView))._setCenter(this._center);
			}
			base._layoutPlotViews(render, rectangle, context);
		}
		public override void _renderCartesianSystem(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRenderContext context)
		{
			// In a label pass nothing is drawn here. The base rendering is not called, so this
			// view draws only its donut shapes.
			if (!context._renderLabel)
			{
				using (System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IGraphicsShape>.Enumerator enumerator = this._graphicsShapes.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GrapeCity.DataVisualization.Chart.IGraphicsShape gs = enumerator.Current;
						if (gs is GrapeCity.DataVisualization.Chart.IDonutGraphicsShape)
						{
							gs._draw(render);
						}
					}
				}
			}
		}
		/// <summary>
		/// Styles are applied in layers: an empty style, then no fill, then the default border
		/// stroke, then the plot area's innerPlotAreaStyle option on top. So the fill stays
		/// transparent unless that option sets one.
		/// </summary>
		protected GrapeCity.DataVisualization.Chart.IStyle _buildStyle()
		{
			GrapeCity.DataVisualization.Chart.IStyle style = GrapeCity.DataVisualization.Chart._StyleUtility._buildStyle(null, null, null, null, null, null, null);
			GrapeCity.DataVisualization.Chart._StyleUtility._applyFill(style, GrapeCity.DataVisualization.Chart._CssColor._none());
			GrapeCity.DataVisualization.Chart._StyleUtility._applyStrokeStyle(style, GrapeCity.DataVisualization.Chart._ViewUtility._defaultBorderStyle());
			GrapeCity.DataVisualization.Chart._OptionUtility._applyStyleOption(style, this._getDefinition()._getPlotAreaOption().innerPlotAreaStyle);
			return style;
		}
		/// <summary>
		/// Ray axes are the horizontal axis views. The cancel flag is checked before each callback,
		/// so a callback that sets it stops the remaining axes. A null context never cancels.
		/// </summary>
		public void _traverseRayAxisView<TContext>(GrapeCity.DataVisualization.Chart.ITraverseCallbackWithContext<GrapeCity.DataVisualization.Chart.IRadialAxisView, TContext> callback, TContext context) where TContext : GrapeCity.DataVisualization.Chart.ITraverseContext
		{
			foreach (GrapeCity.DataVisualization.Chart.IAxisView axisView in this._getHorizontalAxisViews())
			{
				if (context != null)
				{
					if (context._cancel)
					{
						break;
					}
				}
				callback((axisView as GrapeCity.DataVisualization.Chart.IRadialAxisView), context);
			}
		}
		/// <summary>
		/// Circle axes are the vertical axis views; cancellation works the same way as in
		/// _traverseRayAxisView.
		/// </summary>
		public void _traverseCircleAxisView<TContext>(GrapeCity.DataVisualization.Chart.ITraverseCallbackWithContext<GrapeCity.DataVisualization.Chart.IRadialAxisView, TContext> callback, TContext context) where TContext : GrapeCity.DataVisualization.Chart.ITraverseContext
		{
			foreach (GrapeCity.DataVisualization.Chart.IAxisView axisView in this._getVerticalAxisViews())
			{
				if (context != null)
				{
					if (context._cancel)
					{
						break;
					}
				}
				callback((axisView as GrapeCity.DataVisualization.Chart.IRadialAxisView), context);
			}
		}
	}
}
