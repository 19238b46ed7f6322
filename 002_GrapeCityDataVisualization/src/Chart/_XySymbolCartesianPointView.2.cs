/*
 * Lays out and tracks a symbol point on a rectangular x/y plot. Layout maps the point's x value
 * and upper y value through the axis scale models to pixel positions, hides the point if either
 * position is missing or NaN, and otherwise stores a square of the symbol size centred there and
 * adds itself to the plot's visual views. The tracker is built from that stored rectangle, so it
 * yields nothing until layout has set one. Visibility also requires that valueIsOutOfAxesRange is
 * false.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
	 public class _XySymbolCartesianPointView : _BaseSymbolCartesianPointView
	{
		public _XySymbolCartesianPointView(ICartesianSeriesView plotView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder):base(plotView, data, index, pointStyleBuilder)
		{
		}

		public override _AttachmentAgentManager _getAttachmentAgentManager()
		{
			// Two agents are passed in order: the automatic point agent first, then the rectangle
			// agent.
			_AttachmentAgent[] temp6 = new _AttachmentAgent[2];
			temp6[0] = new _CartesianSymbolPointViewAutoPointAttachmentAgent(this);
			temp6[1] = new _CartesianSymbolPointViewRectangleAttachmentAgent(this);
			_AttachmentAgent[] agents =  temp6;
			return new _AttachmentAgentManager(agents);
		}

		protected override ITracker _getTrackerWithOption(ITrackerOption option)
		{
			return this.__getTrackerWithOption(option);
		}

		private ITracker __getTrackerWithOption(ITrackerOption options)
		{
			// With no rectangle from layout there is nothing to track, so no tracker is returned.
			if (null == _getRect())
			{
				return null;
			}
			IRectangle rect =  _getRect().clone();
			IPoint center =  rect.center;
			IPoint startPoint = null;
			IPoint endPoint = null;
			// Only type 0 is handled here; every other type is delegated to the base
			// implementation.
			switch ((int)options.type)
			{
				case 0:
				{
					ILineAxisView xAxis =  _getCartesianGroupView()._xAxisView() as ILineAxisView;
					// With swapped axes, the line is vertical at the symbol's center x and spans
					// the x axis plot rectangle from top to bottom; otherwise it is horizontal at
					// the center y and spans from left to right.
					if (_isSwapedAxes())
					{
						startPoint=DrawingFactory.buildPoint(center.x, xAxis._plotRect().top);
						endPoint=DrawingFactory.buildPoint(center.x, xAxis._plotRect().bottom);
					}
					else
					{
						startPoint=DrawingFactory.buildPoint(xAxis._plotRect().left, center.y);
						endPoint=DrawingFactory.buildPoint(xAxis._plotRect().right, center.y);
					}
					return new _CartesianTrackLine(options, startPoint, endPoint, rect);
				}
			}
			return base._getTrackerWithOption(options);
		}

		protected override IGraphicsShape _buildBackgroundGraphicsShape()
		{
			return _XySymbolCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			base._layoutContent(render, context);
			ICartesianGroupView view =  this._getCartesianGroupView();
			IAxisView xAxis =  view._xAxisView();
			IAxisView yAxis =  view._yAxisView();
			double? xValue =  view._getXScaleValue(this);
			_YValueRange yValue =  view._getYScaleValue(this);
			double? xPos =  xAxis._scaleModel._value(xValue);
			double? yPos =  yAxis._scaleModel._value(yValue.upperY);
			if (!xPos.HasValue || TypeScript.Functions.isNaN(xPos) || !yPos.HasValue || TypeScript.Functions.isNaN(yPos))
			{
				this._visible = false;
				return;
			}
			// After the exchange, xPos is always the horizontal pixel position and yPos the
			// vertical one.
			if (_isSwapedAxes())
			{
				double? exchange =  xPos;
				xPos = yPos;
				yPos = exchange;
			}
			double? legendSize =  this._getLegendSize();
			double styleSymbolSize =  this._getStyleSymbolSize();
			double symbolSize =  !legendSize.HasValue ? styleSymbolSize : styleSymbolSize * (double)legendSize;
			// For example, xPos 50, yPos 80 and size 8 give the rectangle (46,76,8,8).
			this._setRect(DrawingFactory.buildRectangle((double)xPos - symbolSize / 2, (double)yPos - symbolSize / 2, symbolSize, symbolSize));
			this._visible = true;
			List<IView> temp92= view._getCartesianPlotView()._visualViews;
			IView[] temp93 = new IView[1];
			temp93[0] = this;
			ArrayExtension.push(temp92, temp93);
		}

		public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
		{
			IDataLabelContent opts =  this._dataLabel();
			return null == opts ? null : new _SymbolXyCartesianPointDataLabelView(this, opts, option);
		}

		public override bool _isVisible()
		{
			// A value outside the axes' ranges hides the point whatever the base visibility says.
			return !valueIsOutOfAxesRange ? base._isVisible() : false;
		}
	}
}
