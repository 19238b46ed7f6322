namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Chart.CoreModels;
	using GrapeCity.DataVisualization.Definition;

	/// <summary>
	/// The axis view that type is horizonal line.
	/// </summary>
	/// <typeparam name="TCoordinateSystemView">The geometry coordinate's system view type.</typeparam>
	public class _HorizontalLineAxisView<TCoordinateSystemView> : _BaseLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : ICoordinateSystemView
	{

		/// <summary>
		/// Creats instance of the <see cref="_HorizontalLineAxisView{TCoordinateSystemView}"/> class.
		/// </summary>
		/// <param name="coordinateSystemView"><see cref="ICoordinateSystemView"/> instance.</param>
		/// <param name="axisDefinition"><see cref="IAxisDefinition"/> instance.</param>
		public _HorizontalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
		{
		}

		/// <summary>
		/// Creates the identity content of the axis view.
		/// </summary>
		/// <returns>The identity content of  the axis view.</returns>
		protected override string _createIdentityContent()
		{
			if (this._owner is ICartesianCoordinateSystemView)
			{
				var index = (this._owner as ICartesianCoordinateSystemView)._getHorizontalAxisViews().indexOf(this);

				return _Utility._hashCode("HorizontalAxisView" + index.toString());
			}
			else
			{
				return base._createIdentityContent();
			}
		}

		/// <summary>
		/// Creates the grid line view.
		/// </summary>
		/// <param name="tick">tick value of the axis.</param>
		/// <param name="isMajor"><c>true</c> means the single tick value is on the major scale line, otherwise <c>false</c>.</param>
		/// <param name="startPoint">Start point of the grildline.</param>
		/// <param name="endPoint">End point of the grildline.</param>
		/// <returns>The grid line view.</returns>
		protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
		{
			return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
		}

		/// <summary>
		/// Creates the shape of the axis view.
		/// </summary>
		/// <returns>The shape of the axis view.</returns>
		public override IShape _shape()
		{
			var rect = this._rectangle();

			return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
		}

		/// <summary>
		/// Layouts the line view.
		/// </summary>
		/// <param name="render">target render context.</param>
		/// <param name="rectangle">bounding rectangle.</param>
		/// <param name="context">target render context.</param>
		protected override void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutLineView(render, rectangle, context);

			if (this._lineView != null)
			{
				var lineWidth = this._lineView._getWidth();

				rectangle.height -= lineWidth;

				if (this._position() == AxisPosition.Near)
				{
					rectangle.top += lineWidth;
				}
			}
		}

		/// <summary>
		/// Layouts the tickView of the axis view.
		/// </summary>
		/// <param name="render">target render context.</param>
		/// <param name="rectangle">bounding rectangle.</param>
		/// <param name="context">target render context.</param>
		protected override void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutTickViews(render, rectangle, context);

			double tickHeight = this._measureTicks(render, rectangle.size);

			rectangle.height -= tickHeight;

			if (this._position() == AxisPosition.Near)
			{
				rectangle.top += tickHeight;
			}
		}
		/// <summary>
		/// Layouts the label views.
		/// </summary>
		/// <param name="render">target render context.</param>
		/// <param name="rectangle">bounding rectangle.</param>
		/// <param name="context">target render context.</param>
		protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutLabelViews(render, rectangle, context);

			bool isPrePost = this._position() == AxisPosition.Near;

			var positions = this._labels();

			if (positions == AxisPosition.Far)
			{
				isPrePost = false;
			}

			double addedHeight = this._axisLabelHeightList.get(this._axisLabelHeightList.Count - 1);

			rectangle.height -= addedHeight;

			if (isPrePost)
			{
				rectangle.top += addedHeight;
			}
		}
		/// <summary>
		/// Layouts the group label view.
		/// </summary>
		/// <param name="render">target render context.</param>
		/// <param name="rectangle">bounding rectangle.</param>
		/// <param name="context">target render context.</param>
		protected override void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutGroupLabelViews(render, rectangle, context);

			bool isPrePost = this._position() == AxisPosition.Near;

			var positions = this._labels();

			if (positions == AxisPosition.Far)
			{
				isPrePost = false;
			}

			var labelHeightSum = 0d;

			for (var i = 0; i < (_axisLabelHeightList.Count - 1); i++)
			{
				labelHeightSum += _axisLabelHeightList[i];
			}

			rectangle.height -= labelHeightSum;

			if (isPrePost)
			{
				rectangle.top += labelHeightSum;
			}
		}
		/// <summary>
		/// Layouts the unit label view.
		/// </summary>
		/// <param name="render">target render context.</param>
		/// <param name="rectangle">bounding rectangle.</param>
		/// <param name="context">target render context.</param>
		protected override void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var unitLabelView = this._unitLabelView();

			if (unitLabelView == null)
			{
				return;
			}

			var isPreOrNext = this._position() == AxisPosition.Near;

			if (this._labels() == AxisPosition.Far)
			{
				isPreOrNext = false;
			}

			IRectangle unitRect;

			ISize unitSize;

			unitRect = rectangle.clone();

			unitSize = unitLabelView._measure(render, unitRect.size)._size;

			if (isPreOrNext == false)
			{
				unitRect.top = rectangle.bottom - unitSize.height;
			}

			unitRect.height = unitSize.height;

			unitLabelView._layout(render, unitRect, context);

			rectangle.height -= unitSize.height;

			if (isPreOrNext)
			{
				rectangle.top += unitSize.height;
			}
		}

		/// <summary>
		/// Creates categoryValueViews for bar/stackbar/column/stackcolumn charttype.
		/// </summary>
		/// <param name="scale"><see cref="IOrdinalAxisScale"/> instance.</param>
		/// <returns>series of categoryValueView.</returns>
		protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
		{
			List<ICategoryValueView> categoryValueViews = new List<ICategoryValueView>();

			var plotRect = this._plotRect();

			if (plotRect == null)
			{
				return categoryValueViews;
			}

			double valueRangeSpan = scale.niceMax() - scale.niceMin();

			if (valueRangeSpan <= 0)
			{
				if (scale._dataTicks().Count > 0)
				{
					valueRangeSpan = scale._dataTicks().Count;
				}
				else
				{
					return categoryValueViews;
				}
			}

			double top = plotRect.top;

			double height = plotRect.height;

			foreach (var tick in scale._dataTicks())
			{
				var barSeriesView = tick;

				var value = scale.value(barSeriesView);

				if (value != null && !Functions.isNaN(value))
				{
					var barWidth = plotRect.width / valueRangeSpan;

					var left = value.Value - barWidth / 2d;

					var itemValue = _itemValue(barSeriesView);

					var pointViewSeries = new List<IPointView>();

					var plotViews = _getCoordinateSystemView()._getPlotViews();

					if (plotViews != null)
					{
						if (plotViews.Length != 0)
						{
							foreach (var plotView in plotViews)
							{
								plotView._traversePointView<ITraverseContext>((p, _) =>
								{
									if (p is ICartesianPointView)
									{
										var cpv = p as ICartesianPointView;

										if (cpv._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cpv) == barSeriesView)
										{
											pointViewSeries.push(p);
										}
									}

								}, null);
							}
						}
					}

					if (left < this._rectangle().left)
					{
						barWidth -= (this._rectangle().left - left);

						left = this._rectangle().left;
					}

					var right = this._rectangle().left + this._rectangle().width;

					if (left + barWidth > right)
					{
						barWidth = right - left;
					}

					var categoryRect = new _RectangleShape(left + barWidth / 2d, top + height / 2d, barWidth, height, 0);

					var categoryValueView = new _HorizontalCartesianCategoryValueView(itemValue, this, pointViewSeries, categoryRect, value.Value);

					categoryValueView._setTick(barSeriesView);

					categoryValueViews.push(categoryValueView);
				}
			}

			return categoryValueViews;
		}

		/// <summary>
		/// Layouts the categoryValueView's layout rectangle.
		/// </summary>
		protected override void _layoutCategoryValueView()
		{
			if (this.___categoryValueViews == null || this.___categoryValueViews.Count <= 0)
			{
				return;
			}

			var scaleModel = this._scaleModel;

			var top = this._plotRect().top;

			var width = this._plotRect().width / this.___categoryValueViews.Count;

			var height = this._plotRect().height;

			foreach (var categoryValueView in this.___categoryValueViews)
			{
				var value = scaleModel._value(categoryValueView._getTick());

				if (!(value == null))
				{
					if (!Functions.isNaN(value))
					{
						var categoryRect = new _RectangleShape(value.Value - width / 2 + width / 2, top + height / 2, width, height, 0);

						categoryValueView._layout(categoryRect);
					}

				}
			}
		}

		/// <summary>
		/// Sets the left and right margins where the base layout exceeds the axis rectangle.
		/// </summary>
		/// <returns>The rectangle computed by the base layout.</returns>
		protected override IRectangle _setMargin()
		{
			var result = base._setMargin();

			if (result.left < this._rectangle().left)
			{
				this._setLeftMargin(this._rectangle().left - result.left);
			}

			if (result.right > this._rectangle().right)
			{
				this._setRightMargin(result.right - this._rectangle().right);
			}

			return result;
		}

		/// <summary>
		/// Gets the clip-rectangle of the current axisview.
		/// </summary>
		/// <returns>The clip-rectangle.</returns>
		protected override IRectangle _getClipRectangle()
		{
			var rectangle = base._getClipRectangle();

			var value = this._getAcutalOrigin();

			var viewPosition = this.getViewPosition();

			var labelPosition = this.getLabelPosition();

			if ((value != null && (this._labels() == null || this._labels() != AxisPosition.None)) || viewPosition != labelPosition)
			{
				double left, right, top, bottom;

				foreach (var labelView in _labelViews())
				{
					if (labelView._isVisible())
					{
						if (!(this._labels() == AxisPosition.None))
						{
							var rect1 = labelView._getRotatedRectangle() as _RectangleShape;

							left = Math.min(rect1.leftTop.x, rect1.rightTop.x, rect1.rightBottom.x, rect1.leftBottom.x);

							top = Math.min(rect1.leftTop.y, rect1.rightTop.y, rect1.rightBottom.y, rect1.leftBottom.y);

							right = Math.max(rect1.leftTop.x, rect1.rightTop.x, rect1.rightBottom.x, rect1.leftBottom.x);

							bottom = Math.max(rect1.leftTop.y, rect1.rightTop.y, rect1.rightBottom.y, rect1.leftBottom.y);

							rectangle = _RectangleUtility._unionOfRectangles(rectangle, DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
						}
					}
				}


				var unitLabelView = this._unitLabelView();

				if (unitLabelView != null)
				{
					if (unitLabelView._isVisible())
					{
						var unitPadding = this._unitLabelPadding();

						var unitRect = unitLabelView._getRotatedRectangle();

						left = Math.min(unitRect.leftTop.x, unitRect.rightTop.x, unitRect.rightBottom.x, unitRect.leftBottom.x);

						top = Math.min(unitRect.leftTop.y, unitRect.rightTop.y, unitRect.rightBottom.y, unitRect.leftBottom.y);

						right = Math.max(unitRect.leftTop.x, unitRect.rightTop.x, unitRect.rightBottom.x, unitRect.leftBottom.x);

						bottom = Math.max(unitRect.leftTop.y, unitRect.rightTop.y, unitRect.rightBottom.y, unitRect.leftBottom.y);

						var unitRectangle = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);

						if (this._orientation() == AxisOrientation.Horizontal)
						{
							var pL = unitPadding == null || unitPadding.left == null ? 0 : unitPadding.left.value;

							var pR = unitPadding == null || unitPadding.right == null ? 0 : unitPadding.right.value;

							unitRectangle.left -= pL;

							unitRectangle.width += pL + pR;
						}
						else
						{
							if (this._orientation() == AxisOrientation.Vertical)
							{
								var pT = unitPadding == null || unitPadding.top == null ? 0 : unitPadding.top.value;

								var pB = unitPadding == null || unitPadding.bottom == null ? 0 : unitPadding.bottom.value;

								unitRectangle.top -= pT;

								unitRectangle.height += pT + pB;
							}
						}

						rectangle = _RectangleUtility._unionOfRectangles(rectangle, unitRectangle);

					}


				}
			}

			rectangle.left -= this._getLeftMargin();

			rectangle.width += this._getLeftMargin() + this._getRightMargin();

			return rectangle;
		}
	}
}
