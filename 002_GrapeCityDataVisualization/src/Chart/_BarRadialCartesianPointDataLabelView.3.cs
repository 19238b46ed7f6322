using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.TypeScript;
using DotNetProxy;
using DotNetProxy.Internal;
using TypeDef.DataVisualization.Infrastructure;
#if NodeRuntime
using PlotOption = global::Object;
#else
using Scale = GrapeCity.DataVisualization.Options.IStringNumberDateTimeAutoOption;
using GrapeCity.DataVisualization.Options;
#endif
#region module GrapeCity.DataVisualization.Chart
using PlotType = System.String;
using TextAlignment = System.String;
using TextAnchor = System.String;
using TextBaseline = System.String;
using PieSeriesOption_radius = GrapeCity.DataVisualization.Chart.DefaultSeriesRadiusStringOrNumberOption;
namespace GrapeCity.DataVisualization.Chart
{
	public class _BarRadialCartesianPointDataLabelView<TPointView, TOption>
		: _RadialCartesianPointDataLabelView<TPointView, TOption>, IBarRadialCartesianPointDataLabelView
		where TPointView : class, IBarRadialCartesianPointView
		where TOption : class, IPlotConfigTextOption
	{
		public List<IPoint> linePoints { get; set; }
		public _BarRadialCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option) : base(pointView, content, option)
		{
			this.linePoints = new List<IPoint>();
			this._rotateAngle = 0;
		}

		public double getConnectingLineWidth()
		{
			var lineOption = _option.connectingLineStyle;
			if (((lineOption == null)
						|| (!lineOption.strokeWidth.HasValue)))
			{
				return 0;
			}

			return lineOption.strokeWidth.Value;
		}

		private double _rotateAngle;

		public double _getRotateAngle()
		{
			return _rotateAngle;
		}

		public void _setRotateAngle(double? value)
		{
			_rotateAngle = value.Value;
		}

		public IPlotConfigTextOption _getPlotConfigTextOption()
		{
			return _option;
		}
        private TextPosition _fixInnerTextPositionForPolarBarSeries
        (
            TextPosition textPosition,
            IPoint center,
            double angle,
            double radius,
            ISize labelSize,
            double? offset
        )
        {
            if (textPosition != TextPosition.auto)
            {
                return textPosition;
            }

            if (((offset == null)))
            {
                offset = 0;
            }

            var barView = _getPointView() as IBarRadialCartesianPointView;
            var bar = barView;
            var p = bar._calculateDonutShapeInfo(bar._getCenter().x, bar._getCenter().y, bar._getRadius(), bar._getInnerRadius(), bar._getStartAngle(), bar._getSweepAngle()).radius + offset.Value;

            double x = center.x + Math.cos(angle) * p;
            double y = center.y + Math.sin(angle) * p;

            return this._calculateTextAutoPositionBy
            (
                x,
                y,
                center,
                radius,
                angle,
                labelSize
            );
        }
        public _RectangleShape getDefaultLabelRectangle
        (
            TextPosition textPosition,
            IPoint center,
            double angle,
            double radius,
            ISize labelSize
        )
        {
            if (
                    (textPosition == TextPosition.center)
                    ||
                    (textPosition == TextPosition.auto)
               )
            {
                return this._getCenterLabelRectangleByPoint
                (
                    center,
                    radius / 2,
                    angle,
                    labelSize
                );
            }

            if (textPosition == TextPosition.inside)
            {
                return this._getInsideLabelRectangleByPoint
                (
                    center,
                    angle,
                    radius,
                    labelSize
                );
            }

            if (textPosition == TextPosition.outside)
            {
                return this._getOutsideLabelRectangleByPoint
                (
                    DrawingFactory.buildPoint
                    (
                        center.x + Math.cos(angle) * radius,
                        center.y + Math.sin(angle) * radius
                    ),
                    center,
                    labelSize,
                    true
                );
            }

            throw CSharpUtils.createAssertError(LayoutErrorCode.invalidArguments, textPosition);
        }

        private _RectangleShape _getInsideLabelRectangleByPoint
        (
            IPoint center,
            double angle,
            double radius,
            ISize labelSize
        )
        {
            double sinv = Math.sin(angle);
            double cosv = Math.cos(angle);

            double w = labelSize.width;
            double h = labelSize.height;

            double centerX = center.x;
            double centerY = center.y;
			double p = _getRotateAngle();
            var labelRect = new _RectangleShape(0, 0, w, h, p);
            var bound = labelRect.getBoundRectangle().size;
            double bw = bound.width;
            double bh = bound.height;

            double cw = bw / 2;
            double ch = bh / 2;

            double dispWidth = cosv * radius;
            double dispHeight = sinv * radius;

            double startX = center.x;
            double startY = center.y;

            double x = startX + dispWidth;
            double y = startY + dispHeight;

            _RectangleShape r;

            if (x > startX)
            {
                if (y > startY)
                {
                    r = new _RectangleShape(x - cw, y - ch, w, h, p);
                }
                else if (y < startY)
                {
                    r = new _RectangleShape(x - cw, y + ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x - cw, y, w, h, p);
                }
            }
            else if (x < startX)
            {
                if (y > startY)
                {
                    r = new _RectangleShape(x + cw, y - ch, w, h, p);
                }
                else if (y < startY)
                {
                    r = new _RectangleShape(x + cw, y + ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x + cw, y, w, h, p);
                }
            }
            else
            {
                if (y > startY)
                {
                    r = new _RectangleShape(x, y - ch, w, h, p);
                }
                else if (y < startY)
                {
                    r = new _RectangleShape(x, y + ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x, y, w, h, p);
                }
            }

            return r;
        }

        public _RectangleShape _getOutsideLabelRectangleByPoint
        (
            IPoint endPosition,
            IPoint center,
            ISize labelSize,
            bool ensureInbound
        )
        {
            var rect = _getPointView()._getPlotView()._getLayoutView()._dataLabelsRectangle();

            double p = _getRotateAngle();
            var w = labelSize.width;
            var h = labelSize.height;
            var centerX = center.x;
            var centerY = center.y;
            var labelRect = new _RectangleShape(0, 0, w, h, p);
            var bound = labelRect.getBoundRectangle().size;
            var bw = bound.width;
            var bh = bound.height;

            var cw = bw / 2;
            var ch = bh / 2;

            var maxX = rect.right;
            var minX = rect.left;
            var maxY = rect.top;
            var minY = rect.bottom;

            double x = endPosition.x;
            double y = endPosition.y;
            _RectangleShape r;

            if (x > centerX)
            {
                if (ensureInbound && (x + bw > maxX))
                {
                    x = (double)maxX - bw;
                }

                if (y > centerY)
                {
                    if (ensureInbound && (y + bh > minY))
                    {
                        y = (double)minY - bh;
                    }

                    r = new _RectangleShape(x + cw, y + ch, w, h, p);
                }
                else if (y < centerY)
                {
                    if (ensureInbound && (y - bh < maxY))
                    {
                        y = (double)maxY + bh;
                    }

                    r = new _RectangleShape(x + cw, y - ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x + cw, y, w, h, p);
                }
            }
            else if (x < centerX)
            {
                if (ensureInbound && (x - bw < minX))
                {
                    x = (double)minX + bw;
                }

                if (y > centerY)
                {
                    if (ensureInbound && (y + bh > minY))
                    {
                        y = (double)minY - bh;
                    }

                    r = new _RectangleShape(x - cw, y + ch, w, h, p);
                }
                else if (y < centerY)
                {
                    if (ensureInbound && (y - bh < maxY))
                    {
                        y = (double)maxY + bh;
                    }

                    r = new _RectangleShape(x - cw, y - ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x - cw, y, w, h, p);
                }
            }
            else
            {
                if (y > centerY)
                {
                    if (ensureInbound && (y + bh > minY))
                    {
                        y = (double)minY - bh;
                    }

                    r = new _RectangleShape(x, y + ch, w, h, p);
                }
                else if (y < centerY)
                {
                    if (ensureInbound && (y - bh < maxY))
                    {
                        y = (double)maxY + bh;
                    }

                    r = new _RectangleShape(x, y - ch, w, h, p);
                }
                else
                {
                    r = new _RectangleShape(x, y, w, h, p);
                }
            }

            if (ensureInbound)
            {
                endPosition.x = x;
                endPosition.y = y;
            }

            return r;
        }
   
        protected override void _renderConnectingLine
        (
            IRender render,
            IRenderContext context
        )
        {
            if ((this._option.connectingLineStyle == null))
            {
                return;
            }

            var p = this.linePoints;

            if (p != null)
            {
                this._applyConnectingLineStyle(render);

                if (p.Count > 1)
                {
                    render.beginTransform();
                    render.drawLines
                    (
                        p.Select(p0 => p0.x).ToList(),
                        p.Select(p0 => p0.y).ToList(),
                        null,
                        null
                    );
                    render.restoreTransform();
                    return;
                }
            }

            base._renderConnectingLine(render, context);
        }

        protected override void _layoutContent
        (
            IRender render,
            IRectangle rectangle,
            IRenderContext context
        )
        {
            if (rectangle != null)
            {
                base._layoutContent
                    (
                        render,
                        rectangle,
                        context
                    );

                return;
            }


            var pv = this._pointView;
            var sgv = pv._getCartesianSeriesView()._getCartesianGroupView();
            var labelSize = this._measure(render,null)._size;
            var offset = this._option.offset as double?;
            var connectingPoint = null as IPoint;
            var anchor = null as IPoint;
            var textPosition = this._position();
            var center = pv._getCenter();
            var a = pv._getStartAngle() + pv._getSweepAngle() / 2;

            if (textPosition == TextPosition.center)
            {
                var r = pv._getInnerRadius() + (pv._getRadius() - pv._getInnerRadius()) / 2;

                this._setTextAngle(a);
                connectingPoint = pv._getPointCoordOnDonutShape(a, r);
                anchor = connectingPoint.clone();
                this._setTextLocation(DrawingFactory.buildPoint(anchor.x, anchor.y));
                this._textView()._layout
                    (
                    render,
                    DrawingFactory.buildRectangle
                    (
                        anchor.x - labelSize.width / 2,
                        anchor.y - labelSize.height / 2,
                        labelSize.width,
                        labelSize.height
                    ),
                    context
                    );
            }
            else
            {
                var radius = pv._getRadius();

                connectingPoint = pv._getPointCoordOnDonutShape(a, radius);
                if (textPosition == TextPosition.auto)
                {
                    textPosition = this._fixInnerTextPositionForPolarBarSeries
                    (
                        textPosition,
                        center,
                        a,
                        this._calculateRadius(sgv._verticalAxisView() as IRadialAxisView, a).Value,
                        labelSize,
                        offset
                    );
                }

                if (textPosition == TextPosition.inside)
                {
                    if (offset != null)
                    {
                        radius = radius - offset.Value;
                    }

                    anchor = pv._getPointCoordOnDonutShape(a, radius);
                    var rect = this._getInsideLabelRectangleByPoint
                    (
                        center,
                        a,
                        radius,
                        labelSize
                    );

                    this._setTextLocation(rect.center);
                    this._setTextAngle(rect.angle);
                    this._textView()._layout
                    (
                        render,
                        DrawingFactory.buildRectangle
                        (
                            rect.center.x - labelSize.width / 2,
                            rect.center.y - labelSize.height / 2,
                            labelSize.width,
                            labelSize.height
                        ),
                        context
                    );
                }
                else
                {
                    if (offset != null)
                    {
                        radius = radius + offset.Value;
                    }

                    anchor = pv._getPointCoordOnDonutShape(a, radius);

                    var rectangle1 = _getOutsideLabelRectangleByPoint
                    (
                        anchor,
                        center,
                        labelSize,
                        true
                    );

                    this._setTextLocation(rectangle1.center);
                    this._setTextAngle(rectangle1.angle);
                    _textView()._layout
                    (
                        render,
                        DrawingFactory.buildRectangle
                        (
                            rectangle1.center.x - labelSize.width / 2,
                            rectangle1.center.y - labelSize.height / 2,
                            labelSize.width,
                            labelSize.height
                        ),
                        context
                    );
                }
            }


            if (this._linePosition() == LineStylePosition.inner)
            {
                var r = pv._getInnerRadius() + (pv._getRadius() - pv._getInnerRadius()) / 2;
                this._startPoint = pv._getPointCoordOnDonutShape(a, r);
            }
            else
            {
                this._startPoint = connectingPoint;
            }

            this._endPoint = anchor;
        }

    }

}
#endregion
