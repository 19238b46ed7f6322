/*
 * Draws one parallel-plot series as a closed polyline through its point locations. During layout,
 * _layoutContent gathers each point's x and y into two lists and repeats the first point at the
 * end. _drawView then strokes those lists inside a saved transform. It must run after
 * _layoutContent, because the lists are only created there.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineRadialParalleSeriesView : _BaseParallelSeriesView<ILineRadialParallelPlotView, IParallelPointView, IParallelSeriesData>
	{
		private List<double> xs;
		private List<double> ys;
		public _LineRadialParalleSeriesView(ILineRadialParallelPlotView plotView, IParallelSeriesData series) : base(plotView, series)
		{
		}

		protected IStyle _defaultStyle()
		{
			return _ViewUtility._defaultLineStyle();
		}
		/// <summary>
		/// The lists are rebuilt on every layout, so stale points from an earlier layout never
		/// survive. Points whose location is null are skipped, which keeps xs and ys the same
		/// length.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);
			this.xs = new List<double>();
			this.ys = new List<double>();
			var pointViews = this._getParallelPointViews();
			if (pointViews.Length > 0)
			{
				for (var i = 0; i < pointViews.Length; i++)
				{
					var pl = pointViews[i]._getLocation();
					if (pl != default)
					{
						this.xs.push(pl.x);
						this.ys.push(pl.y);
					}
				}
				// Repeating the first coordinate closes the shape. For example, points A, B and C
				// give xs A, B, C, A, so the last segment joins C back to A.
				if (this.xs.Count > 0)
				{
					this.xs.push(this.xs.get(0));
				}

				if (this.ys.Count > 0)
				{
					this.ys.push(this.ys.get(0));
				}
			}
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			render.beginTransform();
			this._applyStyle(render, context);
			if (this.xs.Count > 0 && this.ys.Count > 0)
			{
				render.drawLines(this.xs, this.ys);
			}

			render.restoreTransform();
		}

		/// <summary>
		/// Later steps overwrite earlier ones. The default line style is applied first, then the
		/// data-point context, then the data-point style, and the stroke colour comes last.
		/// </summary>
		protected void _applyStyle(IStyle style, IRenderContext context)
		{
			this._applyDefaultStyle(style);
			this._applyDataPointStyleContext(style, context);
			this._applyDataPointStyle(style);
			this._applyColor(style);
		}

		/// <summary>
		/// No view is made for missing point data or a null raw value, so such points are absent
		/// from the polyline.
		/// </summary>
		protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
		{
			if (pointDataModel != default && pointDataModel._getValue().rawValue != null)
			{
				return new _LineRadialParallelPointView(this, categoryValue, pointDataModel, default);
			}

			return default;
		}

		protected override void _applyDefaultStyle(IStyle style)
		{
			_StyleUtility._applyStyle(style, this._defaultStyle());
		}

		protected override void _applyColor(IStyle style)
		{
			// The palette default colour is set first, and the series' own colour, when set,
			// replaces it.
			var color = _getDefinition()._getPaletteColorProvider()._defaultColor();
			if (color != default)
			{
				style.stroke = color;
			}
			if (this.color != default)
			{
				style.stroke = this.color;
			}
		}
	}
}
