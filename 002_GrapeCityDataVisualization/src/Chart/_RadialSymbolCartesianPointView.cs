/*
 * Lays out and tracks a symbol point on a radial plot. Layout maps the point's x value and upper y
 * value through the axis scale models, treats one position as a radius and the other as an angle
 * in radians, and centres a square of the symbol size on the resulting point before registering
 * the view with the plot. Tracker building reuses the same mapping to produce either a straight
 * line along the radius or a circular track line around the plot center. Swapped axes exchange
 * which axis supplies the radius and which the angle.
 */
using System;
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
	 public class _RadialSymbolCartesianPointView : _BaseSymbolCartesianPointView
	{
		public _RadialSymbolCartesianPointView(ICartesianSeriesView plotView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder):base(plotView, data, index, pointStyleBuilder)
		{
		}

		public override _AttachmentAgentManager _getAttachmentAgentManager()
		{
			_AttachmentAgent[] temp5 = new _AttachmentAgent[1];
			// This view uses a single attachment agent, specific to radial symbol points.
			temp5[0] = new _CartesianRadialSymbolPointViewPointAttachmentAgent(this);
			_AttachmentAgent[] agents =  temp5;
			return new _AttachmentAgentManager(agents);
		}

		protected override ITracker _getTrackerWithOption(ITrackerOption option)
		{
			return this.__getTrackerWithOption(option);
		}

		private ITracker __getTrackerWithOption(ITrackerOption options)
		{
			IPoint startPoint = null;
			IPoint endPoint = null;
			ICartesianGroupView view =  this._getCartesianGroupView();
			IRadialAxisView xAxis = view._xAxisView() as IRadialAxisView;
			IRadialAxisView yAxis = view._yAxisView() as IRadialAxisView;
			double? xValue =  view._getXScaleValue(this);
			_YValueRange yValue =  view._getYScaleValue(this);
			double? xPos =  xAxis._scaleModel._value(xValue);
			double? yPos =  yAxis._scaleModel._value(yValue.upperY);
			// A missing scale result becomes NaN here and is passed on to the tracker unchanged.
			double xPosNumber =  !xPos.HasValue ? double.NaN : (double)xPos;
			double yPosNumber =  !yPos.HasValue ? double.NaN : (double)yPos;
			double startAngle =  xAxis._startAngle();
			double sweep =  xAxis._sweep;
			IPoint center =  view._getCartesianPlotView()._getCenter();
			// Type 0 and type 1 produce a tracker; for any other type the method falls through and
			// returns null.
			if ((int)options.type == 0)
			{
				if (_isSwapedAxes())
				{
					return new _RadialTrackLine(options, center.x, center.y, yPosNumber, startAngle, sweep, _shape() as _RectangleShape);
				}
				// The inner radius is multiplied by the radius, so it acts as a fraction: with an
				// inner value of 0.25 and a radius of 200, the line runs from 50 to 200 units out
				// along the angle yPosNumber.
				startPoint=this._convertFromPolarPointToCartesianPoint(xAxis._innerRadius * xAxis._radius, center, yPosNumber);
				endPoint=this._convertFromPolarPointToCartesianPoint(xAxis._radius, center, yPosNumber);
				return new _TrackStraightLine(options, startPoint, endPoint, _shape() as _RectangleShape);
			}
			else
			{
				if ((int)options.type == 1)
				{
					if (_isSwapedAxes())
					{
						startPoint=this._convertFromPolarPointToCartesianPoint(xAxis._innerRadius * xAxis._radius, center, xPosNumber);
						endPoint=this._convertFromPolarPointToCartesianPoint(xAxis._radius, center, xPosNumber);
						return new _TrackStraightLine(options, startPoint, endPoint, _shape() as _RectangleShape);
					}
					// With unswapped axes, the x position is the radius, so the circular track is
					// built from it, the axis start angle and the sweep.
					return new _RadialTrackLine(options, center.x, center.y, xPosNumber, startAngle, sweep, _shape() as _RectangleShape);
				}
			}
			return null;
		}

		private IPoint _convertFromPolarPointToCartesianPoint(double radius, IPoint center, double angle)
		{
			// Standard polar-to-Cartesian conversion: center (100,100), angle 0 and radius 10 give
			// (110,100).
			double x =  center.x + TypeScript.Math.cos(angle) * radius;
			double y =  center.y + TypeScript.Math.sin(angle) * radius;
			return DrawingFactory.buildPoint(x, y);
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
			// A point that has no usable position on either axis is hidden and is not added to the
			// plot's visual views.
			if (!xPos.HasValue || TypeScript.Functions.isNaN(xPos) || !yPos.HasValue || TypeScript.Functions.isNaN(yPos))
			{
				this._visible = false;
				return;
			}
			// After this exchange, xPos always serves as the radius and yPos as the angle in the
			// computation below.
			if (_isSwapedAxes())
			{
				double? exchange =  xPos;
				xPos = yPos;
				yPos = exchange;
			}
			double? legendSize =  this._getLegendSize();
			double styleSymbolSize =  this._getStyleSymbolSize();
			// The legend size scales the style size: a style size of 10 with a legend size of 1.5
			// gives 15.
			double symbolSize =  !legendSize.HasValue ? styleSymbolSize : styleSymbolSize * (double)legendSize;
			double x =  TypeScript.Math.cos(yPos) * (double)xPos + view._cx();
			double y =  TypeScript.Math.sin(yPos) * (double)xPos + view._cy();
			// The square is centred on the point: at (105,100) with size 10, the rectangle is
			// (100,95,10,10).
			this._setRect(DrawingFactory.buildRectangle(x - symbolSize / 2, y - symbolSize / 2, symbolSize, symbolSize));
			this._visible = true;
			// The view registers itself with the plot only after a successful layout.
			List<IModelView> temp81= view._getCartesianPlotView()._visualViews;
			IModelView[] temp82 = new IModelView[1];
			temp82[0] = this;
			ArrayExtension.push(temp81, temp82);
		}

		protected override IGraphicsShape _buildBackgroundGraphicsShape()
		{
			return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
		}

		public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
		{
			IDataLabelContent opts =  this._dataLabel();
			return null == opts ? null : new _SymbolRadialCartesianPointDataLabelView(this, opts, option);
		}
	}
}
