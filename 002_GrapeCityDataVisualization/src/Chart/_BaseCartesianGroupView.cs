/*
 * Abstract base view for one group of series on a Cartesian or radial plot. It builds its series
 * views lazily from the group's filtered series data and caches them. It binds value and category
 * axes from the owner's coordinate system to horizontal and vertical slots. It then marks point
 * views that fall outside the axis ranges, and lays out each series view. Most plot-wide settings
 * (swap axes, axis mode, offsets, centre, stacking) are read through to the owning plot view
 * rather than stored here. Callers are expected to run `_attachCoordinateSystem` before
 * `_initAxis`, `_getXScaleValue` or `_getDataPointAxisValue`, since those read the axis fields it
 * fills.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseCartesianGroupView<TDefinition, TOwnerView, TData, TSeriesView> : _BaseView<TOwnerView>, ICartesianGroupView, IView, IQueryInterface, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithSeriesViews<TSeriesView>, IWithDefinition<TDefinition> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition> where TData : class, ICartesianGroupData where TSeriesView : class, ICartesianSeriesView
	{
		/// <summary>
		/// Lazily filled cache of series views; null until the first `_getSeriesViews` call, and
		/// this class never resets it afterwards.
		/// </summary>
		private System.Collections.Generic.IReadOnlyList<TSeriesView> _seriesViews;

		/// <summary>
		/// Set only by `_attachCoordinateSystem`, from whichever attached axis has orientation 0;
		/// stays null if none does.
		/// </summary>
		protected IAxisView ___horizontalAxisView;

		/// <summary>
		/// Set only by `_attachCoordinateSystem`, from whichever attached axis has orientation 1.
		/// </summary>
		protected IAxisView ___verticalAxisView;

		protected readonly TData _data;

		/// <summary>
		/// Factory for one series view; may return null to leave that series out. `index` is the
		/// count of views accepted so far, not the data's position.
		/// </summary>
		protected abstract TSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index);

		public _BaseCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView)
		{
			_data = data;
		}

		public TDefinition _getDefinition()
		{
			// The owner is cast to the definition interface, so the group always shares its plot's
			// definition.
			return ((IWithDefinition<TDefinition>)_owner)._getDefinition();
		}

		/// <summary>
		/// Sums the point view counts of every series view; an empty group gives 0.
		/// </summary>
		public int _getPointViewCount()
		{
			int num = 0;
			// Count all PointViews
			System.Collections.Generic.IEnumerable<TSeriesView> seriesView = _getSeriesViews();
			System.Collections.Generic.IEnumerator<TSeriesView> e_seriesView = seriesView.GetEnumerator();
			try
			{
				while (e_seriesView.MoveNext())
				{
					TSeriesView seriesView_1 = e_seriesView.Current;
					num += seriesView_1._getPointViewCount();
				}
			}
			finally
			{
				if ((object)e_seriesView != null)
				{
					e_seriesView.Dispose();
				}
			}
			return num;
		}

		public int _getSeriesViewCount()
		{
			return ((System.Collections.Generic.IReadOnlyCollection<TSeriesView>)_getSeriesViews()).Count;
		}

		public bool _getSwapAxes()
		{
			return _owner._getSwapAxes();
		}

		public GrapeCity.DataVisualization.Options.AxisMode _getAxisMode()
		{
			return _owner._getAxisMode();
		}

		/// <summary>
		/// Builds the list once, then returns the same cached list on every later call. Example:
		/// three data entries whose second factory call returns null receive indices 0, 1, 1, so
		/// accepted views stay contiguous.
		/// </summary>
		public System.Collections.Generic.IReadOnlyList<TSeriesView> _getSeriesViews()
		{
			if ((_seriesViews == null ? 0 : 1) == 0)
			{
				System.Collections.Generic.List<TSeriesView> seriesViews = new System.Collections.Generic.List<TSeriesView>();
				System.Collections.Generic.IEnumerable<ICartesianSeriesData> filteredSeriesListData = _data._getCartesianFilteredSeriesListData();
				System.Collections.Generic.IEnumerator<ICartesianSeriesData> e_filteredSeriesListData = filteredSeriesListData.GetEnumerator();
				try
				{
					while (e_filteredSeriesListData.MoveNext())
					{
						ICartesianSeriesData filteredSeriesData = e_filteredSeriesListData.Current;
						TSeriesView filteredSeriesView = _createCartesianSeriesView(filteredSeriesData, seriesViews.Count);
						if (filteredSeriesView != null)
						{
							seriesViews.push(filteredSeriesView);
						}
					}
				}
				finally
				{
					if ((object)e_filteredSeriesListData != null)
					{
						e_filteredSeriesListData.Dispose();
					}
				}
				// Assigned even when empty, so an empty group is not rebuilt on each call.
				this._seriesViews = seriesViews;
			}
			return _seriesViews;
		}

		public IAxisView _horizontalAxisView()
		{
			return ___horizontalAxisView;
		}

		public IAxisView _verticalAxisView()
		{
			return ___verticalAxisView;
		}

		/// <summary>
		/// With swapped axes the x role moves to the vertical slot; `_yAxisView` mirrors this, so x
		/// and y always name different slots.
		/// </summary>
		public IAxisView _xAxisView()
		{
			if ((!_getSwapAxes() ? 0 : 1) == 0)
			{
				return _horizontalAxisView();
			}
			return _verticalAxisView();
		}

		public IAxisView _yAxisView()
		{
			if ((!_getSwapAxes() ? 0 : 1) == 0)
			{
				return _verticalAxisView();
			}
			return _horizontalAxisView();
		}

		public System.Nullable<double> _getXOffset()
		{
			return _owner._getXOffset();
		}

		public System.Nullable<double> _getYOffset()
		{
			return _owner._getYOffset();
		}

		public bool _reversed()
		{
			return _owner._reversed();
		}

		public double _cx()
		{
			return _owner._cx();
		}

		public double _cy()
		{
			return _owner._cy();
		}

		public bool _isPercentage()
		{
			return _owner._isPercentage();
		}

		public bool _isStack()
		{
			return _owner._isStack();
		}

		/// <summary>
		/// Returns quietly when the layout has no coordinate system for this definition, or when
		/// that system is not Cartesian. It throws when the option with type 0 (kept as the value
		/// axis option) or the option with type 1 (kept as the category axis option) is missing.
		/// </summary>
		public virtual void _attachCoordinateSystem(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IAxisOption> axisOptions)
		{
			ICoordinateSystemView definitionCoordinateSystemView = _owner._getLayoutView()._coordinateSystemView(_getDefinition().coordinateSystemDefinition);
			if ((definitionCoordinateSystemView == null ? 0 : 1) == 0)
			{
				return;
			}
			if (!(definitionCoordinateSystemView is ICartesianCoordinateSystemView))
			{
				return;
			}
			ICartesianCoordinateSystemView definitionCartesianCoordinateSystemView = (definitionCoordinateSystemView as ICartesianCoordinateSystemView)!;
			GrapeCity.DataVisualization.Options.IAxisOption? axisOptionValue = _Utility._find(axisOptions, (a) => (int)a.type == 0);
			GrapeCity.DataVisualization.Options.IAxisOption? axisOptionCategory = _Utility._find(axisOptions, (a) => (int)a.type == 1);
			if ((axisOptionValue == null ? 0 : 1) == 0)
			{
				throw new RuntimeError(ErrorCode.Argument_ValueCannotNull, new System.Array?[0]);
			}
			if ((axisOptionCategory == null ? 0 : 1) == 0)
			{
				throw new RuntimeError(ErrorCode.Argument_ValueCannotNull, new System.Array?[0]);
			}
			// Only mirror group data supplies a direction; other data passes null so the
			// coordinate system decides.
			System.Nullable<bool> reversed = (!(_data is ICartesianMirrorGroupData) ? 0 : 1) != 0 ? new System.Nullable<bool>((_data as ICartesianMirrorGroupData)!._isForwardDirection()) : null;
			IAxisView? valueAxis = definitionCartesianCoordinateSystemView._attachAxisView(axisOptionValue, _getDefinition(), reversed);
			IAxisView? categoryAxis = definitionCartesianCoordinateSystemView._attachAxisView(axisOptionCategory, _getDefinition(), reversed);
			// The value axis is placed first and the category axis second, so if both report the
			// same orientation the category axis wins that slot. Other orientations leave both
			// fields unchanged.
			if (valueAxis != null)
			{
				if (((int)valueAxis!._getDefinition()._orientation == 0 ? 0 : 1) == 0)
				{
					___horizontalAxisView = valueAxis;
				}
				else
				{
					if ((int)valueAxis!._getDefinition()._orientation == 1)
					{
						___verticalAxisView = valueAxis;
					}
				}
			}
			if (categoryAxis != null)
			{
				if (((int)categoryAxis!._getDefinition()._orientation == 0 ? 0 : 1) == 0)
				{
					___horizontalAxisView = categoryAxis;
				}
				else
				{
					if ((int)categoryAxis!._getDefinition()._orientation == 1)
					{
						___verticalAxisView = categoryAxis;
					}
				}
			}
			bool swapAxes = _getSwapAxes();
			// Without swapping, the value dimension is the data's x and the category dimension its
			// y; swapping exchanges them.
			IDimension? valueDimension = (!swapAxes ? 0 : 1) != 0 ? _data._y() : _data._x();
			IDimension? categoryDimension = (!swapAxes ? 0 : 1) != 0 ? _data._x() : _data._y();
			if (___horizontalAxisView != null)
			{
				// For mirror data in axis mode 0, the horizontal axis takes this group's
				// dimension, then the mirror direction, then the mirror group's dimension. Both
				// groups are therefore applied to the same axis, in that order.
				if (_data is ICartesianMirrorGroupData && (int)this._getAxisMode() == 0)
				{
					ICartesianMirrorGroupData mirrorData = (_data as ICartesianMirrorGroupData)!;
					IDimension? mirrorValueDimension = (!swapAxes ? 0 : 1) != 0 ? mirrorData._mirrorGroup._y() : mirrorData._mirrorGroup._x();
					IAxisView horizontalAxis = ___horizontalAxisView;
					horizontalAxis._applyDimension(valueDimension);
					horizontalAxis._setIsForwardDirection(new System.Nullable<bool>(mirrorData._isForwardDirection()));
					horizontalAxis._applyDimension(mirrorValueDimension);
				}
				else
				{
					___horizontalAxisView._applyDimension(valueDimension);
				}
			}

			if (___verticalAxisView != null)
			{
				// The vertical counterpart applies only in non-zero axis modes without swapping,
				// so in this branch the mirror group's y dimension is used.
				if (_data is ICartesianMirrorGroupData && (int)this._getAxisMode() != 0 && !swapAxes)
				{
					ICartesianMirrorGroupData mirrorData_1 = (_data as ICartesianMirrorGroupData)!;
					IDimension? mirrorCategoryDimension = (!swapAxes ? 0 : 1) != 0 ? mirrorData_1._mirrorGroup._x() : mirrorData_1._mirrorGroup._y();
					IAxisView verticalAxis = ___verticalAxisView;
					verticalAxis._applyDimension(categoryDimension);
					verticalAxis._setIsForwardDirection(new System.Nullable<bool>(mirrorData_1._isForwardDirection()));
					verticalAxis._applyDimension(mirrorCategoryDimension);
				}
				else
				{
					___verticalAxisView._applyDimension(categoryDimension);
				}
			}
		}

		/// <summary>
		/// Returns the stacked span of a point: the value below it and its own value. Example:
		/// previous 10, value 25 gives (10, 25); no display value gives (null, null).
		/// </summary>
		public _YValueRange _getYScaleValue(ICartesianPointView pointView)
		{
			System.Nullable<double> yMin = default;
			INumberStackValue? yValues = pointView._getDisplayValue();
			System.Nullable<double> yMax;
			yMax = default(System.Nullable<double>);
			if (yValues != null)
			{
				yMin = yValues.previous;
				yMax = yValues.value;
			}

			return new _YValueRange(yMin, yMax);
		}

		/// <summary>
		/// Chooses the x coordinate by the x axis's scale kind. On a linear or log scale the raw x
		/// value is returned only if its type check matches. On a time scale a Date is mapped
		/// through the scale model's actual value. Every other case, including no axis, falls back
		/// to the point's index.
		/// </summary>
		public System.Nullable<double> _getXScaleValue(ICartesianPointView pointView)
		{
			IAxisView? xAxisView = _xAxisView();
			IAxisScale? axisScale = (xAxisView == null ? 0 : 1) != 0 ? xAxisView!._scaleModel._scale : null;
			if (axisScale is ILinearAxisScale || axisScale is ILogAxisScale)
			{
				GrapeCity.DataVisualization.Options.DataValueType xValue = pointView._getXValue();
				if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(xValue) == dq.j("", 60818))
				{
					return (System.Nullable<double>)xValue!;
				}
			}
			else
			{
				if (axisScale is ITimeAxisScale)
				{
					GrapeCity.DataVisualization.Options.DataValueType xValue_1 = pointView._getXValue();
					if (xValue_1 != (GrapeCity.DataVisualization.Options.DataValueType)null && xValue_1.Value is GrapeCity.DataVisualization.TypeScript.Date)
					{
						return xAxisView!._scaleModel._getActualValue(xValue_1!.valueOf());
					}
				}
			}

			return pointView._getXValueIndex();
		}

		public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			_layoutContent(render, rectangle, context);
		}

		protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			_layoutSeriesViews(render, rectangle, context);
		}

		/// <summary>
		/// Each series view is added to the owner's visual views only if absent, so repeated
		/// layouts do not add duplicates. Every series view then gets the same rectangle.
		/// </summary>
		protected virtual void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			System.Collections.Generic.List<IModelView>? visualViews = _owner._visualViews;
			System.Collections.Generic.IEnumerable<TSeriesView> seriesView = _getSeriesViews();
			System.Collections.Generic.IEnumerator<TSeriesView> e_seriesView = seriesView.GetEnumerator();
			try
			{
				while (e_seriesView.MoveNext())
				{
					TSeriesView seriesView_1 = e_seriesView.Current;
					if (visualViews.indexOf((IModelView)seriesView_1) < 0)
					{
						visualViews.push((IModelView)seriesView_1);
					}

					seriesView_1._layout(render, rectangle, context);
				}
			}
			finally
			{
				if ((object)e_seriesView != null)
				{
					e_seriesView.Dispose();
				}
			}
		}

		/// <summary>
		/// Order matters here. Axes are linked and given their radial settings first. Domain
		/// padding is raised next. Only then are the final scale minima and maxima read and used to
		/// clip points.
		/// </summary>
		public void _initAxis()
		{
			IAxisView? valueAxis = _horizontalAxisView();
			IAxisView? categoryAxis = _verticalAxisView();
			// Only a polygonal horizontal axis is told about the vertical axis.
			if ((valueAxis is IPolygonalAxisView ? 0 : 1) == 0)
			{
				(valueAxis as IPolygonalAxisView)!._setOtherAxisView(categoryAxis);
			}

			IAxisView? axis = _xAxisView();
			IAxisView? yAxis = _yAxisView();
			// In axis modes 1 and 2 both x and y axes must be radial axis views. Each gets the
			// owner's start angle and inner radius, and a sweep equal to the owner's sweep times
			// Math.PI divided by a constant.
			if ((int)_getAxisMode() == 2 || (int)_getAxisMode() == 1)
			{
				((IRadialAxisView)axis!)._setStartAngleDegree(_owner._startAngle());
				((IRadialAxisView)axis!)._sweep = _owner._sweep() * GrapeCity.DataVisualization.TypeScript.Math.PI / dp.d(19);
				((IRadialAxisView)axis!)._innerRadius = _owner._innerRadius();
				((IRadialAxisView)yAxis!)._setStartAngleDegree(_owner._startAngle());
				((IRadialAxisView)yAxis!)._sweep = _owner._sweep() * GrapeCity.DataVisualization.TypeScript.Math.PI / dp.d(19);
				((IRadialAxisView)yAxis!)._innerRadius = _owner._innerRadius();
			}

			_initAxisDomainPadding();
			System.Nullable<double> xMax;
			if (axis != null)
			{
				xMax = axis._scaleModel._maximum;
			}
			else
			{
				xMax = default(System.Nullable<double>);
			}

			System.Nullable<double> xMin;
			if (axis != null)
			{
				xMin = axis._scaleModel._minimum;
			}
			else
			{
				xMin = default(System.Nullable<double>);
			}

			System.Nullable<double> yMax;
			if (yAxis != null)
			{
				yMax = yAxis._scaleModel._maximum;
			}
			else
			{
				yMax = default(System.Nullable<double>);
			}

			System.Nullable<double> yMin;
			if (yAxis != null)
			{
				yMin = yAxis._scaleModel._minimum;
			}
			else
			{
				yMin = default(System.Nullable<double>);
			}

			_clippingPointViews(xMin, xMax, yMin, yMax);
		}

		/// <summary>
		/// Raises each of the x axis's two domain padding entries to at least the owner's minimum;
		/// it never lowers them. Example: padding [2, 3], owner min 5, owner max 1 gives [5, 3].
		/// Requires an attached x axis.
		/// </summary>
		protected void _initAxisDomainPadding()
		{
			IAxisView xAxisView = _xAxisView();
			System.Collections.Generic.List<double> domainPadding = xAxisView!._scaleModel._getDomainPadding();
			if (domainPadding != null && _owner._xMinPadding() > domainPadding.@get(0))
			{
				domainPadding.@set(0, _owner._xMinPadding());
			}

			if (domainPadding != null && _owner._xMaxPadding() > domainPadding.@get(1))
			{
				domainPadding.@set(1, _owner._xMaxPadding());
			}

			if (domainPadding != null)
			{
				xAxisView!._scaleModel._setDomainPadding(domainPadding);
			}
		}

		/// <summary>
		/// Resets every point to in range, then rechecks it. A point whose x is a number (not NaN)
		/// beyond xMin or xMax is marked out of range without its y values being checked. Otherwise
		/// the flag comes from the y check. A null bound is not checked on that side.
		/// </summary>
		public void _clippingPointViews(System.Nullable<double> xMin, System.Nullable<double> xMax, System.Nullable<double> yMin, System.Nullable<double> yMax)
		{
			System.Collections.Generic.IEnumerable<TSeriesView> seriesView = _getSeriesViews();
			// Clipping points outside the axis range
			System.Nullable<double> xValue = default;
			System.Collections.Generic.IEnumerator<TSeriesView> e_seriesView = seriesView.GetEnumerator();
			try
			{
				while (e_seriesView.MoveNext())
				{
					System.Collections.Generic.IEnumerable<ICartesianPointView> cartesianPointViews = e_seriesView.Current!._getCartesianPointViews();
					System.Collections.Generic.IEnumerator<ICartesianPointView> e_cartesianPointViews = cartesianPointViews.GetEnumerator();
					try
					{
						while (e_cartesianPointViews.MoveNext())
						{
							ICartesianPointView pointView = e_cartesianPointViews.Current;
							_initPointViewVisibility(pointView);
							xValue = _getXScaleValue(pointView);
							if (xValue.HasValue && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(xValue))
							{
								if (xMax.HasValue && xValue.GetValueOrDefault() > xMax.GetValueOrDefault() || xMin.HasValue && xValue.GetValueOrDefault() < xMin.GetValueOrDefault())
								{
									pointView.valueIsOutOfAxesRange = true;
									continue;
								}
							}

							pointView.valueIsOutOfAxesRange = _isYValueOutOfRange(pointView._getYValues(true), yMin, yMax);
						}
					}
					finally
					{
						if ((object)e_cartesianPointViews != null)
						{
							e_cartesianPointViews.Dispose();
						}
					}
				}
			}
			finally
			{
				if ((object)e_seriesView != null)
				{
					e_seriesView.Dispose();
				}
			}
		}

		/// <summary>
		/// True as soon as any non-null value passes a present bound. Example: values [null, 5, 12]
		/// with range 0 to 10 gives true because of 12; an empty list gives false.
		/// </summary>
		private bool _isYValueOutOfRange(System.Collections.Generic.List<System.Nullable<double>> vals, System.Nullable<double> yMin, System.Nullable<double> yMax)
		{
			using (System.Collections.Generic.List<System.Nullable<double>>.Enumerator enumerator = vals.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Nullable<double> val = enumerator.Current;
					if (!val.HasValue)
					{
						continue;
					}

					if (yMax.HasValue && val.GetValueOrDefault() > yMax.GetValueOrDefault())
					{
						return true;
					}

					if (yMin.HasValue && val.GetValueOrDefault() < yMin.GetValueOrDefault())
					{
						return true;
					}
				}
			}

			return false;
		}

		private void _initPointViewVisibility(ICartesianPointView pointView)
		{
			pointView.valueIsOutOfAxesRange = false;
		}

		public ICartesianGroupData _getCartesianGroupDataModel()
		{
			return (ICartesianGroupData)this._data!;
		}

		public ICartesianPlotView _getCartesianPlotView()
		{
			return (ICartesianPlotView)_owner!;
		}

		/// <summary>
		/// Passes the cached series views, typed as Cartesian series views, to the shared traversal
		/// helper together with the caller's context.
		/// </summary>
		public void _traverseCartesianSeriesView<TContext>(ITraverseCallbackWithContext<ICartesianSeriesView, TContext> callback, TContext context) where TContext : class, ITraverseContext
		{
			_TraverseUtility._traverseReadonlyArrayWithTraverseContext<ICartesianSeriesView, TSeriesView, TContext>(callback, _getSeriesViews(), context);
		}

		/// <summary>
		/// Stops at the first series view with a selection; an empty group gives false.
		/// </summary>
		public bool _hasSelection()
		{
			System.Collections.Generic.IEnumerable<TSeriesView> seriesViews = _getSeriesViews();
			System.Collections.Generic.IEnumerator<TSeriesView> e_seriesViews = seriesViews.GetEnumerator();
			try
			{
				while (e_seriesViews.MoveNext())
				{
					if (e_seriesViews.Current!._hasSelection())
					{
						return true;
					}
				}
			}
			finally
			{
				if ((object)e_seriesViews != null)
				{
					e_seriesViews.Dispose();
				}
			}
			return false;
		}

		public System.Collections.Generic.IReadOnlyList<ICartesianSeriesView> _getCartesianSeriesViews()
		{
			return _getSeriesViews();
		}

		/// <summary>
		/// Maps a data point through the x and y axis scales to a drawing position. It returns null
		/// if either input or either scaled value is missing or NaN. With swapped axes the two
		/// positions are exchanged before use.
		/// </summary>
		public IPoint? _getDataPointAxisValue(System.Nullable<double> dataPointXValue, System.Nullable<double> dataPointYValue)
		{
			if (!dataPointXValue.HasValue || !dataPointYValue.HasValue)
			{
				return null;
			}
			bool swapAxes = _getSwapAxes();
			IAxisView categoryAxis = _xAxisView();
			IAxisView valueAxis = _yAxisView();
			System.Nullable<double> x = categoryAxis!._scaleModel._value(dataPointXValue);
			System.Nullable<double> y = valueAxis!._scaleModel._value(dataPointYValue);

			if (x.HasValue && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x) && y.HasValue && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(y))
			{
				double xPosition = _Utility._toNonNullNumber(x, dp.d(0));
				double yPosition = _Utility._toNonNullNumber(y, dp.d(0));
				if (swapAxes)
				{
					double t = xPosition;
					xPosition = yPosition;
					yPosition = t;
				}

				// In axis modes 1 and 2 the first position is used as a radius and the second as
				// an angle around the centre. Example: radius 10, angle 0, centre (50, 50) gives
				// (60, 50).
				if ((int)_getAxisMode() == 2 || (int)_getAxisMode() == 1)
				{
					double positionX = GrapeCity.DataVisualization.TypeScript.Math.cos(yPosition) * xPosition + _cx();
					double positionY = GrapeCity.DataVisualization.TypeScript.Math.sin(new System.Nullable<double>(yPosition)) * xPosition + _cy();
					return GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(positionX, positionY);
				}
				else
				{
					return GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(xPosition, yPosition);
				}
			}

			return null;
		}

		/// <summary>
		/// The group adds no hit target of its own and returns null for every point.
		/// </summary>
		public IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
		{
			return null;
		}
	}
}
