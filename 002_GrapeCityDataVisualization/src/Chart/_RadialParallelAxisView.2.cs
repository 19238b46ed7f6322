/*
 * Lays out and draws one axis of a radial parallel plot as a ray that starts at _center, is
 * _radius long and points at the angle from _axisDegree. _initScale maps scale output onto
 * 0.._radius, so a scaled value is a distance from the center, and positions are the center plus
 * that distance times the unit direction (cos, sin). After the base layout builds the label views,
 * _layoutContent places each label and caches the axis line and major tick shapes, which
 * _renderAxis then draws. _center, _radius and _degree must be set before the scale is initialized
 * and layout runs.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RadialParallelAxisView : _ParallelAxisView, IRadialParallelAxisView {
		public IPoint _center {
			get{return this.__center;}
			set{this.__center = value;}
		}
		private IPoint __center;
		public double _radius {
			get{return this.__radius;}
			set{this.__radius = value;}
		}
		private double __radius;
		public double _degree {
			get{return this.__degree;}
			set{this.__degree = value;}
		}
		private double __degree;
		private ILineGraphicsShape _axisLineShape;
		private List<ILineGraphicsShape> _majorTickShapeList = new List<ILineGraphicsShape>();
		public _RadialParallelAxisView(IParallelPlotView plotView, IAxisOption option, IParallelCategoryValueModel categoryValue, IDimension dimension) :  base(plotView, option, categoryValue, dimension) {
		}
		/// <summary>
		/// Returns null when the scale yields null or NaN. Example: center (100,100), axis at 90
		/// degrees, scaled distance 40 gives about (100,140).
		/// </summary>
		public override IPoint _toLocation(DataValueType value) {
			double angle = default;
			ISize size = default;
			{
				var angle_y = this._scale().value((double)value);
				if (angle_y != null && TypeScript.Functions.isNaN(angle_y) == false)
				{
					angle = this._axisDegree() * TypeScript.Math.PI / 180;
					size = DrawingFactory.buildSize(TypeScript.Math.cos(angle), TypeScript.Math.sin(angle));
					return DrawingFactory.buildPoint(this._center.x + (double)angle_y * size.width, this._center.y + (double)angle_y * size.height);
				}
				else
				{
					return null;
				}
			}
		}
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
			base._layoutContent(render, rectangle, context);
			{
				var option = ((IAxisOption)this._option());
				_StyleUtility._applyStyle(render, this._defaultMajorTickStyle());
				_OptionUtility._applyLineStyleFromStyleOption(render, option.majorTickStyle);
				var angle = this._axisDegree() * TypeScript.Math.PI / 180;
				var size = DrawingFactory.buildSize(TypeScript.Math.cos(angle), TypeScript.Math.sin(angle));
				// (majorTickWidth, majorTickHeight) is the axis direction scaled by the tick size;
				// _buildTickPath uses it as (+height, -width), which is perpendicular to the axis.
				var majorTickSize = this._majorTickSize();
				var majorTickHeight = majorTickSize * size.height;
				var majorTickWidth = majorTickSize * size.width;
				render.beginTransform();
				var scale = this._scale();
				foreach (var labelView_ in this._axisLabelViews())
				{
					// The cast relies on labels made by this class's _createAxisLabelView; labels
					// whose tick scales to null or NaN stay in the list but get no position.
					var labelView = labelView_ as IRadialParallelAxisLabelView;
					var value_z = scale.value((double)labelView._tick());
					if (value_z != null && TypeScript.Functions.isNaN(value_z) == false)
					{
						var titleSize = render.measureSingleLineString(labelView._title());
						// The helper returns an untyped list of text location, text center and
						// rotation, unpacked by index below.
						var value_zz = this._buildTickPathAndTextLocationAndDegree(option, size, majorTickHeight, majorTickWidth, (double)value_z, titleSize);
						var location = ((IPoint)(value_zz[0]));
						var center = ((IPoint)(value_zz[1]));
						var degree_z = ((double)(value_zz[2]));
						labelView._setCenter(center);
						labelView._setDegree(degree_z);
						labelView._setLocation(location);
						labelView._layout(render, context);
					}
				}
				render.restoreTransform();
				// A missing axisLine option counts as true.
				if (_Utility._toNonNullBoolean(option.axisLine, true))
				{
					this._axisLineShape = new _LineGraphicsShape(this._center.x, this._center.y, (this._center.x + this._radius * size.width), (this._center.y + this._radius * size.height), this._createLineStyle(), null, null);
				}
				// Clearing first keeps repeated layouts from stacking tick shapes.
				ArrayExtension.setLength(this._majorTickShapeList, 0);
				foreach (var tick in scale.ticks())
				{
					var value_zz = scale.value(tick);
					if (value_zz != null && TypeScript.Functions.isNaN(value_zz) == false)
					{
						var tickPath_z = this._buildTickPath(this._option(), size, majorTickHeight, majorTickWidth, (double)value_zz);
						var startPoint = ((IPoint)tickPath_z[0]);
						var endPoint = ((IPoint)tickPath_z[1]);
						ArrayExtension.push(this._majorTickShapeList, new _LineGraphicsShape(startPoint.x, startPoint.y, endPoint.x, endPoint.y, this._createMajorTickStyle(), null, null));
					}
				}
			}
		}
		private IStyle _createLineStyle() {
			var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
			_StyleUtility._applyStyle(style, this._defaultLineStyle());
			_OptionUtility._applyLineStyleFromStyleOption(style, this._option().lineStyle);
			return style;
		}
		private IStyle _createMajorTickStyle() {
			var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
			_StyleUtility._applyStyle(style, this._defaultMajorTickStyle());
			_OptionUtility._applyLineStyleFromStyleOption(style, this._option().majorTickStyle);
			return style;
		}
		protected override IParallelAxisLabelView _createAxisLabelView(string title, double tick) {
			return new _RadialParallelAxisLabelView(this, title, tick);
		}
		protected double _axisDegree() {
			var axisDegree = this._plotView()._getDefinition()._plotConfigOption.startAngle + this._degree - 180;
			// Brings startAngle + _degree - 180 into 0..360. Example: startAngle 90 and _degree 30
			// give -60; -60 % 360 is -60 in C#, plus 360 gives 300.
			if (axisDegree < 0)
			{
				axisDegree = axisDegree % 360 + 360;
			}
			else
			{
				axisDegree %= 360;
			}
			return axisDegree;
		}
		public override void _initScale() {
			base._initScale();
			var scale = this._scale();
			// This range is what makes scaled values distances from the center, so _radius must
			// hold its final value here.
			scale._setRange(new List<double>() { 0, this._radius });
		}
		/// <summary>
		/// Draws only the shapes and labels cached by _layoutContent, so layout has to run first.
		/// </summary>
		protected override void _renderAxis(IRender render, IRenderContext context) {
			if (_axisLineShape != null)
			{
				_axisLineShape._draw(render);
			}
			foreach (var majorTick in _majorTickShapeList)
			{
				majorTick._draw(render);
			}
			foreach (var axisLabel in _axisLabelViews())
			{
				axisLabel._render(render, context);
			}
		}
		private List<IPoint> _buildTickPath(GrapeCity.DataVisualization.Options.IAxisOption option, ISize size, double height, double width, double angle_left) {
			// The offset (+height, -width) is perpendicular to the axis; Outside runs from the
			// outer end to the axis point, Inside from the axis point to the opposite side, Cross
			// spans half each side, and any other mark gives a zero-length path.
			var centerPoint = DrawingFactory.buildPoint(this._center.x + angle_left * size.width, this._center.y + angle_left * size.height);
			var tickMark = option.majorTicks == null ? TickMark.Outside : option.majorTicks.Value;
			if (tickMark == TickMark.Cross)
			{
				return new List<IPoint>() { DrawingFactory.buildPoint(centerPoint.x + height / 2, centerPoint.y - width / 2), DrawingFactory.buildPoint(centerPoint.x - height / 2, centerPoint.y + width / 2) };
			}
			if (tickMark == TickMark.Outside)
			{
				return new List<IPoint>() { DrawingFactory.buildPoint(centerPoint.x + height, centerPoint.y - width), centerPoint };
			}
			if (tickMark == TickMark.Inside)
			{
				return new List<IPoint>() { centerPoint, DrawingFactory.buildPoint(centerPoint.x - height, centerPoint.y + width) };
			}
			return new List<IPoint>() { centerPoint, centerPoint };
		}
		private List<object> _buildTickPathAndTextLocationAndDegree(GrapeCity.DataVisualization.Options.IAxisOption option, ISize size, double height, double width, double angle_left, ISize size_) {
			double angle_top = default;
			IPoint textPoint = default;
			// Only the first tick-path point anchors the label: the outer end for Outside, the
			// axis point for Inside.
			var centerPoint = ArrayExtension.get<IPoint>(this._buildTickPath(option, size, height, width, angle_left), 0);
			var deltaList = option.labelAngle;
			// Only the first labelAngle entry is used, rounded; an empty or missing list means 0.
			var deltaAngle = deltaList != null && deltaList.Count > 0 ? TypeScript.Math.round(ArrayExtension.get<double?>(deltaList, 0)) : 0;
			var startAngle = this._axisDegree();
			// With no label angle, rotation is the axis angle minus 315, 180 or 45 by band, and
			// the text center moves along the perpendicular by half the text width (first and
			// third bands) or half its height. Example: axis at 200 gives rotation 20 and a
			// half-height offset.
			if (deltaAngle == 0)
			{
				IPoint textCenter = default;
				if (startAngle >= 315)
				{
					startAngle -= 315;
					textCenter = DrawingFactory.buildPoint(centerPoint.x + size_.width / 2 * size.height, centerPoint.y - size_.width / 2 * size.width);
				}
				else if (startAngle >= 180)
				{
					startAngle -= 180;
					textCenter = DrawingFactory.buildPoint(centerPoint.x + size_.height / 2 * size.height, centerPoint.y - size_.height / 2 * size.width);
				}
				else if (startAngle >= 45)
				{
					startAngle -= 45;
					textCenter = DrawingFactory.buildPoint(centerPoint.x + size_.width / 2 * size.height, centerPoint.y - size_.width / 2 * size.width);
				}
				else
				{
					textCenter = DrawingFactory.buildPoint(centerPoint.x + size_.height / 2 * size.height, centerPoint.y - size_.height / 2 * size.width);
				}
				textPoint = DrawingFactory.buildPoint(textCenter.x - size_.width / 2, textCenter.y + size_.height / 2);
				return new List<object>() { textPoint, textCenter, startAngle };
			}
			else
			{
				// A positive label angle is added to the axis angle; a negative one is added after
				// turning the axis angle by 180.
				if (deltaAngle > 0)
				{
					startAngle += deltaAngle;
				}
				else
				{
					startAngle = startAngle + 180 + deltaAngle;
				}
				// The text center moves by half the text height times cos(deltaAngle), along the
				// direction 90 degrees before the label angle.
				angle_top = size_.height * TypeScript.Math.cos(deltaAngle * TypeScript.Math.PI / 180) / 2 * TypeScript.Math.cos(startAngle * TypeScript.Math.PI / 180 - (TypeScript.Math.PI / 2));
				var angle_topPerpendicular = size_.height * TypeScript.Math.cos(deltaAngle * TypeScript.Math.PI / 180) / 2 * TypeScript.Math.sin(startAngle * TypeScript.Math.PI / 180 - (TypeScript.Math.PI / 2));
				var textCenter = DrawingFactory.buildPoint(centerPoint.x + angle_top, centerPoint.y + angle_topPerpendicular);
				if (startAngle < 0)
				{
					startAngle = startAngle % 360 + 360;
				}
				else
				{
					startAngle %= 360;
				}
				// Angles in (45, 315] are turned by -180, others kept. Example: axis 10 with
				// labelAngle 20 gives 30 and keeps it; labelAngle -20 gives 170, then rotation
				// -10.
				if (startAngle > 315)
				{
					return new List<object>() { DrawingFactory.buildPoint(textCenter.x, textCenter.y + size_.height / 2), textCenter, startAngle };
				}
				else if (startAngle > 180)
				{
					return new List<object>() { DrawingFactory.buildPoint(textCenter.x, textCenter.y + size_.height / 2), textCenter, (startAngle - 180) };
				}
				else if (startAngle > 45)
				{
					return new List<object>() { DrawingFactory.buildPoint(textCenter.x, textCenter.y + size_.height / 2), textCenter, (startAngle - 180) };
				}
				else
				{
					return new List<object>() { DrawingFactory.buildPoint(textCenter.x, textCenter.y + size_.height / 2), textCenter, startAngle };
				}
			}
		}
	}
}
