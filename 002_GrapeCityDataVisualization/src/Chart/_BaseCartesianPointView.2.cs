/*
 * Implements a generic base view for one point of a cartesian (x/y axis) chart series: its
 * rectangle, stacked display values, identity, tooltip and label tokens, trackers, background
 * drawing and style lookup. A point is either backed by a data model (_data) or has no data, and
 * then it relies on the stored x, min and max dimension values instead. Layout code calls
 * _resetLayout, then _setPreviousDisplayValue and _setDisplayValue to place stacked values, and
 * then _setRectangle; each setter pushes its value into the backing dimension value.
 * _layoutContent builds the background shape that _renderBackground later draws. Template proxies
 * route token requests back into getTokenValue, getIdentifierValue and _getDefaultFormat on this
 * same object.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{


	public abstract class _BaseCartesianPointView<TSeriesView, TDataModel> : _BasePointView<TSeriesView, TDataModel>, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, ICartesianPointModel, IPointModel, IWaterfallPointModel, IQueryShowTooltipModel, IShowTrackerViewModel, IShowViewModel, IQueryShowTrackerViewModel, IQueryShowViewModel<IShowTrackerViewModel>, IPointPathExpressionAdapter where TSeriesView : ICartesianSeriesView where TDataModel : ICartesianPointData
	{


		/// <summary>
		/// Builds the list of adorner anchor points from this view's rectangle;
		/// _createAdornerLocations only delegates to it.
		/// </summary>
		private readonly IRectangleViewAdornerLocationListBuilderCallback adornerLocationListBuilder;

		private readonly List<IOverlayItemView> overlayItemViews;

		/// <summary>
		/// Explicit x position that overrides the x value index when set through _setXPos.
		/// </summary>
		private double? posValue;

		/// <summary>
		/// Position of this point in its series, returned by _index and used by previous and next.
		/// </summary>
		private int itemIndex;

		private double? offsetValue;

		private string waterfallPointType;

		/// <summary>
		/// Lower end of the stacked display range, set by _setPreviousDisplayValue; null means no
		/// baseline has been assigned.
		/// </summary>
		private double? displayLower;

		/// <summary>
		/// Displayed (possibly stacked) value that overrides the data value while set; _resetLayout
		/// clears it.
		/// </summary>
		private double? displayValue;

		/// <summary>
		/// X dimension value used only when the view has no data model; otherwise the data's own
		/// _xValue wins.
		/// </summary>
		private IDimensionValue xDimensionValue;

		/// <summary>
		/// Lower and upper y dimension values for a point without data; the display setters update
		/// them, and filtering adds or removes them from the y dimension.
		/// </summary>
		private IDimensionValue minDimensionValue;

		private IDimensionValue maxDimensionValue;

		private bool pointFiltered;

		/// <summary>
		/// Layout rectangle; assign it through _setRectangle so that _afterShapeChanged runs.
		/// </summary>
		private IRectangle rect;

		protected IGraphicsShape _backgroundGraphicsShape;

		private bool outOfAxesRange;

		/// <summary>
		/// Outcome of scale filtering; any value other than FilterIn hides the view in _isVisible,
		/// and FilterOut or Empty also suppress background drawing.
		/// </summary>
		private _DataScaleFilteredType? cartesianPointViewScaleFilteredType;

		private void updateDimensionValue(IDimension a, IDimensionValue b)
		{
			if (a._getDefinition()._getEncodingDefinition() != null && a._getDefinition()._getDefaultScaleType() != ValueScaleType.Linear)
			{
				a._addValue(b);
			}
		}

		protected ICartesianPlotView _getCartesianPlotView()
		{
			return _getCartesianGroupView()._getCartesianPlotView();
		}

		protected ICartesianGroupView _getCartesianGroupView()
		{
			return _getCartesianSeriesView()._getCartesianGroupView();
		}

		public bool _getSwapAxes()
		{
			return _getCartesianGroupView()._getSwapAxes();
		}

		public GrapeCity.DataVisualization.Options.AxisMode _getAxisMode()
		{
			return _getCartesianGroupView()._getAxisMode();
		}

		protected bool _isSwapedAxes()
		{
			return _getCartesianPlotView()._isSwapedAxes();
		}

		/// <summary>
		/// Returns the key of the series' detail value, or null when the series has no detail
		/// encoding.
		/// </summary>
		private DataValueType detailField()
		{
			IDetailValue detailValue = _getCartesianSeriesView()._getCartesianSeriesDataModel()._detailValue();
			if (detailValue != null)
			{
				return detailValue._key();
			}
			return null;
		}

		/// <summary>
		/// Builds a stable id from the point's category keys (or, with no category encoding or no
		/// keys, its index among the plot's point views), then appends the mirror dimension key,
		/// raw x value, y definition identifier, detail key and aggregate name. The string is
		/// hashed with a "POINT" prefix, so two points get the same id only when all these parts
		/// match. For example, category keys A and B give "A|B" as the first part.
		/// </summary>
		protected override string _createIdentityContent()
		{
			IValueEncodingDefinition valueEncodingDefinition = null;
			int num = 0;
			int num2 = 0;
			string text = "";
			TDataModel data = _data;
			// A point without data falls back to the stored x dimension value, so that value must
			// be set before identity is requested.
			IDimensionValue dimensionValue = (data != null) ? data._xValue() : xDimensionValue;
			if (_getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition() != null && dimensionValue._keys.Count > 0)
			{
				List<DataValueType> keys = dimensionValue._keys;
				num = keys.Count;
				num2 = 0;
				for (; num2 < num; num2++)
				{
					// Null keys are skipped, but the separator depends only on position, so a null
					// last key leaves a trailing "|".
					if (keys.get(num2) != null)
					{
						text += keys.get(num2).toString();
						if (num2 < num - 1)
						{
							text += "|";
						}
					}
				}
			}
			else
			{
				text += TypeScript.Extensions.toString(ArrayExtension.indexOf(_getCartesianPlotView()._getCartesianPointViews(), (ICartesianPointView)this));
			}
			if (_getCartesianGroupView() != null)
			{
				ICartesianGroupData cartesianGroupDataModel = _getCartesianGroupView()._getCartesianGroupDataModel();
				if (cartesianGroupDataModel is ICartesianMirrorGroupData)
				{
					ICartesianMirrorGroupData cartesianMirrorGroupData = cartesianGroupDataModel as ICartesianMirrorGroupData;
					text += cartesianMirrorGroupData._mirrorDimension()._key();
				}
			}
			text += _getXValue();
			valueEncodingDefinition = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
			text += valueEncodingDefinition._getIdentifier();
			text += detailField();
			if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
			{
				// Both aggregate and range value definitions can carry an aggregate; its name is
				// added so the same field under different aggregates gives different ids.
				Aggregate? aggregate = (valueEncodingDefinition as IAggregateValueEncodingDefinition)._aggregate;
				if (aggregate.HasValue)
				{
					text += _EnumUtility._toStringFromAggregate(aggregate.Value);
				}
			}
			else
			{
				if (valueEncodingDefinition is IRangeValueEncodingDefinition)
				{
					Aggregate? aggregate = (valueEncodingDefinition as IRangeValueEncodingDefinition)._aggregate;
					if (aggregate.HasValue)
					{
						text += _EnumUtility._toStringFromAggregate(aggregate.Value);
					}
				}
			}
			return _Utility._hashCode("POINT" + text);
		}

		protected override List<IPoint> _createAdornerLocations()
		{
			return adornerLocationListBuilder._buildAdornerLocations(this);
		}

		public int _index()
		{
			return itemIndex;
		}

		/// <summary>
		/// Label tokens resolve through a token proxy over this view, while number and date
		/// formatting follows the format string of the text option.
		/// </summary>
		protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this), this, new _PointViewTextFormatProxy(_getTextOption().format, this));
		}

		/// <summary>
		/// Tooltip tokens use the same token proxy, but this view also acts as the format proxy, so
		/// _getDefaultFormat decides default formats.
		/// </summary>
		protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this), this, this);
		}

		/// <summary>
		/// Puts the "|Category|" and "|Detail|" lines first when those encodings exist, and passes
		/// their field names as identifiers before appending the lines built from the content
		/// definitions. All lines are joined with newlines; only the first category field is named.
		/// </summary>
		protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			List<string> identifiers = null;
			ICartesianHierarchicalCategoryEncodingDefinition cartesianHierarchicalCategoryEncodingDefinition = null;
			List<string> strArray = new List<string>();
			identifiers = new List<string>();
			cartesianHierarchicalCategoryEncodingDefinition = _getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
			if (cartesianHierarchicalCategoryEncodingDefinition != null)
			{
				strArray.Add("|Category|");
				identifiers.Add(cartesianHierarchicalCategoryEncodingDefinition._dataFieldDefinitions.get(0)._getFieldName());
			}
			IDetailValue detailValue = getDetailValue();
			if (detailValue != null)
			{
				strArray.Add("|Detail|");
				identifiers.Add(detailValue._definition()._dataFieldDefinition._getFieldName());
			}
			return ArrayExtension.join(ArrayExtension.concat(strArray, _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, identifiers, true)), "\n");
		}

		protected override _DataPointStyleOptionModel _createStyleModel()
		{
			// Starts from the plot configuration style and merges the series style into it.
			_DataPointStyleOptionModel result = new _DataPointStyleOptionModel(_getDefinition()._plotConfigOption.style);
			_DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(result, _getCartesianSeriesView()._seriesStyle());
			return result;
		}

		/// <summary>
		/// Uses the explicit position when set, otherwise the x value index; if both are null,
		/// reading .Value throws InvalidOperationException.
		/// </summary>
		public double _getXPos()
		{
			if (posValue == null)
			{
				return (double)_getXValueIndex().Value;
			}
			return posValue.Value;
		}

		public void _setXPos(double value)
		{
			posValue = value;
		}

		public List<IOverlayItemView> _overlayItemViews()
		{
			return overlayItemViews;
		}

		public override _AttachmentAgentManager _getAttachmentAgentManager()
		{
			// A new manager with a single rectangle attachment agent is built on each call.
			return new _AttachmentAgentManager(new _AttachmentAgent[] { new _CartesianPointViewRectangleAttachmentAgent(this) });
		}

		public bool _reversed()
		{
			return ((ICartesianPlotView)_getPlotView())._reversed();
		}

		/// <summary>
		/// Returns an empty list when no trackers are configured; null options, and options for
		/// which no tracker can be built, are skipped.
		/// </summary>
		public virtual List<ITracker> _tracker()
		{
			List<ITracker> list = new List<ITracker>();
			List<ITrackerOption> trackers = _getDefinition()._plotConfigOption.trackers;
			if (trackers == null || trackers.Count == 0)
			{
				return list;
			}
			foreach (var option in trackers)
			{
				if (option != null)
				{
					var tracker = _getTrackerWithOption(option);
					if (tracker != null)
					{
						list.push(tracker);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// For a CrossX option, builds a line through the center of the point's bounding rectangle
		/// that spans the line axis plot area: vertical normally, horizontal when axes are swapped.
		/// For example, a rectangle with left 10 and width 20 gives a vertical line at x 20 from
		/// the axis plot top to bottom. Returns null when the axis is not a line axis or the
		/// rectangle is missing.
		/// </summary>
		protected virtual ITracker _getTrackerWithOption(ITrackerOption option)
		{
			IAxisView axisView = null;
			if (option.type != TrackerType.CrossY)
			{
				if (option.type != TrackerType.CrossX)
				{
					return null;
				}
				axisView = _getCartesianGroupView()._xAxisView();
			}
			if (!(axisView is ILineAxisView))
			{
				return null;
			}
			ILineAxisView lineAxisView = axisView as ILineAxisView;
			IRectangle rectangle = _getBoundingRectangle();
			if (rectangle == null)
			{
				return null;
			}
			IPoint p = DrawingFactory.buildPoint(0, 0);
			IPoint p2 = DrawingFactory.buildPoint(0, 0);
			if (!_isSwapedAxes())
			{
				double num = rectangle.left + rectangle.width / 2.0;
				p = DrawingFactory.buildPoint(num, lineAxisView._plotRect().top);
				p2 = DrawingFactory.buildPoint(num, lineAxisView._plotRect().bottom);
			}
			else
			{
				double num2 = rectangle.top + rectangle.height / 2.0;
				p = DrawingFactory.buildPoint(lineAxisView._plotRect().left, num2);
				p2 = DrawingFactory.buildPoint(lineAxisView._plotRect().right, num2);
			}
			return new _CartesianTrackLine(option, p, p2, rectangle);
		}

		/// <summary>
		/// Hit-tests the point; returns this view when (x, y) lies inside it, so the caller can
		/// show its tracker.
		/// </summary>
		public IShowTrackerViewModel _queryRelatedViewModel(double x, double y)
		{
			if (contains(DrawingFactory.buildPoint(x, y)))
			{
				return this;
			}
			return null;
		}

		public override IShape _shape()
		{
			// Rectangle shape centered on the layout rectangle with no rotation; this needs the
			// rectangle to be set.
			return new _RectangleShape(_getRectangle().center.x, _getRectangle().center.y, _getRectangle().width, _getRectangle().height, 0.0);
		}

		public IGraphicsShape _getBackgroundShape()
		{
			return _backgroundGraphicsShape;
		}

		/// <summary>
		/// The background shape is rebuilt on every layout, after the base content layout; the base
		/// builder returns null, so no background is drawn unless a subclass overrides it.
		/// </summary>
		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			base._layoutContent(render, context);
			_backgroundGraphicsShape = _buildBackgroundGraphicsShape();
		}

		protected virtual IGraphicsShape _buildBackgroundGraphicsShape()
		{
			return null;
		}

		/// <summary>
		/// Only matters while something in the plot area is selected. A selected point prefers its
		/// own selected background and then the API-selected background. An unselected point uses
		/// the unselected style's background. Otherwise null is returned.
		/// </summary>
		protected IStyleOption _getBackgroundByContext(IRenderContext context)
		{
			if (context.hasSelectionInPlotArea)
			{
				if (_isSelected())
				{
					ISelectionStyleOption selectedStyleOption = _getSelectedStyleOption();
					IStyleOption iStyleOption = (selectedStyleOption == null) ? null : selectedStyleOption.backgroundStyle;
					if (iStyleOption != null)
					{
						return iStyleOption;
					}
					IDataPointStyleOption apiSelectedStyle = context.apiSelectedStyle;
					if (apiSelectedStyle != null && apiSelectedStyle.backgroundStyle != null)
					{
						return apiSelectedStyle.backgroundStyle;
					}
				}
				else
				{
					ISelectionStyleOption selectionStyleOption = _getUnselectedStyleOption();
					if (selectionStyleOption != null)
					{
						return selectionStyleOption.backgroundStyle;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Draws nothing when the point is filtered, scale-filtered out or empty, when no
		/// background shape exists, or when both the shape style and the context style are empty.
		/// </summary>
		public void _renderBackground(IRender render, IRenderContext context)
		{
			if (!cartesianPointViewRecalculateBackgroundLocation())
			{
				return;
			}
			if (_backgroundGraphicsShape == null)
			{
				return;
			}
			IGraphicsShape iGraphicsShape = _backgroundGraphicsShape;
			IStyle style = iGraphicsShape._getStyle();
			IStyleOption iStyleOption = _getBackgroundByContext(context);
			if (_StyleUtility._isEmptyStyle(style) && _OptionUtility._isEmtpyStyleOption(iStyleOption))
			{
				return;
			}
			// Styles are cleared, then the context option, the shape's own style and the default
			// background style are applied in that order inside a transform scope, so the state
			// does not leak to later drawing.
			render.beginTransform();
			_StyleUtility._clearStyle(render);
			_OptionUtility._applyStyleOption(render, iStyleOption);
			_StyleUtility._applyStyle(render, style);
			_StyleUtility._applyStyle(render, _ViewUtility._defaultBackgroundStyle());
			// Path, rectangle and donut shapes are drawn; any other shape type draws nothing, but
			// the transform is still restored.
			if (iGraphicsShape is IPathGraphicsShape)
			{
				IPathGraphicsShape path = (IPathGraphicsShape)iGraphicsShape;
				render.drawPath(path._getPath(), path._getFillType(), path._getLineCap(), path._getLineJoin());
			}
			else if (iGraphicsShape is IRectangleGraphicsShape)
			{
				IRectangleGraphicsShape rectangleGraphicsShape = (IRectangleGraphicsShape)iGraphicsShape;
				render.drawRect(rectangleGraphicsShape._getLeft(), rectangleGraphicsShape._getTop(), rectangleGraphicsShape._getWidth(), rectangleGraphicsShape._getHeight());
			}
			else if (iGraphicsShape is IDonutGraphicsShape)
			{
				IDonutGraphicsShape donutGraphicsShape = (IDonutGraphicsShape)iGraphicsShape;
				render.drawDonut(donutGraphicsShape._getCenterX(), donutGraphicsShape._getCenterY(), donutGraphicsShape._getRadius(), donutGraphicsShape._getInnerRadius(), donutGraphicsShape._getStartAngle(), donutGraphicsShape._getSweepAngle());
			}
			render.restoreTransform();
		}

		private bool cartesianPointViewRecalculateBackgroundLocation()
		{
			if (_isFiltered())
			{
				return false;
			}
			_DataScaleFilteredType? dataScaleFilteredType = _dataScaleFilteredType;
			_DataScaleFilteredType valueOrDefault = dataScaleFilteredType.GetValueOrDefault();
			if (valueOrDefault == _DataScaleFilteredType.FilterOut || valueOrDefault == _DataScaleFilteredType.Empty)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Asks the plot whether the displayed y value counts as positive; a view without a display
		/// value passes null.
		/// </summary>
		public bool _isPositive()
		{
			ICartesianPlotView cartesianPlotView = (ICartesianPlotView)_getPlotView();
			double? yValue = null;
			INumberStackValue numberStackValue = _getDisplayValue();
			if (numberStackValue != null)
			{
				yValue = numberStackValue.value;
			}
			return cartesianPlotView._yPositive(yValue);
		}

		/// <summary>
		/// Looks up the symbol size from the point's own style, then the series internal style, the
		/// series style and the plot configuration style, and falls back to 10 when none sets it.
		/// </summary>
		public override double _getStyleSymbolSize()
		{
			IDataPointStyleOption iDataPointStyleOption = _internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolSize.HasValue)
			{
				return (double)iDataPointStyleOption.symbolSize.Value;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolSize.HasValue)
			{
				return (double)iDataPointStyleOption.symbolSize.Value;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._seriesStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolSize.HasValue)
			{
				return (double)iDataPointStyleOption.symbolSize.Value;
			}
			iDataPointStyleOption = _getDefinition()._plotConfigOption.style;
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolSize.HasValue)
			{
				return (double)iDataPointStyleOption.symbolSize.Value;
			}
			return 10.0;
		}

		/// <summary>
		/// Same lookup order as the symbol size; null and empty shapes are skipped, and null is
		/// returned when no level defines one.
		/// </summary>
		public override string _getStyleSymbolShape()
		{
			IDataPointStyleOption iDataPointStyleOption = _internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolShape != null && iDataPointStyleOption.symbolShape != "")
			{
				return iDataPointStyleOption.symbolShape;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolShape != null && iDataPointStyleOption.symbolShape != "")
			{
				return iDataPointStyleOption.symbolShape;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._seriesStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolShape != null && iDataPointStyleOption.symbolShape != "")
			{
				return iDataPointStyleOption.symbolShape;
			}
			iDataPointStyleOption = _getDefinition()._plotConfigOption.style;
			if (iDataPointStyleOption != null && iDataPointStyleOption.symbolShape != null && iDataPointStyleOption.symbolShape != "")
			{
				return iDataPointStyleOption.symbolShape;
			}
			return null;
		}

		/// <summary>
		/// Same four-level lookup for the border radius, ending with null.
		/// </summary>
		public IBorderRadiusOption _getStyleBorderRadius()
		{
			IDataPointStyleOption iDataPointStyleOption = _internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.borderRadius != null)
			{
				return iDataPointStyleOption.borderRadius;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._internalStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.borderRadius != null)
			{
				return iDataPointStyleOption.borderRadius;
			}
			iDataPointStyleOption = _getCartesianSeriesView()._seriesStyle();
			if (iDataPointStyleOption != null && iDataPointStyleOption.borderRadius != null)
			{
				return iDataPointStyleOption.borderRadius;
			}
			iDataPointStyleOption = _getDefinition()._plotConfigOption.style;
			if (iDataPointStyleOption != null && iDataPointStyleOption.borderRadius != null)
			{
				return iDataPointStyleOption.borderRadius;
			}
			return null;
		}

		/// <summary>
		/// Returns null when neither the series data point style nor the point's internal style
		/// exists; otherwise merges the series style and then the point style into a new option.
		/// </summary>
		protected override IDataPointStyleOption _buildDataPointStyleOption()
		{
			IDataPointStyleOption dataPointStyleOption = _getCartesianSeriesView()._getDataPointStyleOption();
			IDataPointStyleOption iDataPointStyleOption = _internalStyle();
			if (dataPointStyleOption == null && iDataPointStyleOption == null)
			{
				return null;
			}
			_DataPointStyleOption result = new _DataPointStyleOption();
			_DataPointStyleOptionExtension._mergeDataPointStyleOption(result, dataPointStyleOption);
			_DataPointStyleOptionExtension._mergeDataPointStyleOption(result, iDataPointStyleOption);
			return result;
		}

		protected override IRectangle _pointsRect()
		{
			return _getRectangle();
		}

		/// <summary>
		/// Keeps the non-linear dimensions' value sets in step with filtering: values are removed
		/// when filtered and added back when unfiltered. A point without data uses its stored x,
		/// max and min dimension values (min and max only when present); a point with data uses its
		/// x value and every y value.
		/// </summary>
		protected override void _onFilteredChanged(bool filtered)
		{
			IDimension cartesianGroupDimension;
			IDimension cartesianValueDimension;
			TDataModel data = _data;
			if (data == null)
			{
				cartesianGroupDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._x();
				this.dimensionValueLineIsFiltered(cartesianGroupDimension, xDimensionValue, filtered);
				cartesianValueDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._y();
				if (maxDimensionValue != null)
				{
					this.dimensionValueLineIsFiltered(cartesianValueDimension, maxDimensionValue, filtered);
				}
				if (minDimensionValue != null)
				{
					dimensionValueLineIsFiltered(cartesianValueDimension, minDimensionValue, filtered);
				}
				return;
			}
			cartesianGroupDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._x();
			dimensionValueLineIsFiltered(cartesianGroupDimension, data._xValue(), filtered);
			cartesianValueDimension = _getCartesianGroupView()._getCartesianGroupDataModel()._y();
			foreach (var v in data._yValues())
			{
				dimensionValueLineIsFiltered(cartesianValueDimension, v, filtered);
			}
		}

		private void dimensionValueLineIsFiltered(IDimension a, IDimensionValue b, bool c)
		{
			// Linear scales, and dimensions without an encoding definition, are left untouched.
			if (a._getDefinition()._getEncodingDefinition() != null && a._getDefinition()._getDefaultScaleType() != ValueScaleType.Linear)
			{
				if (c)
				{
					a._removeValue(b);
					return;
				}
				a._addValue(b);
			}
		}

		/// <summary>
		/// A "waterfallType" rule action goes through the waterfallType setter, so the plot data is
		/// marked dirty; other properties go to the base class.
		/// </summary>
		protected override void _setRuleActionValue(string property, object value)
		{
			if (property == "waterfallType")
			{
				waterfallType = _Utility._anyObjectToString(value);
				return;
			}
			base._setRuleActionValue(property, value);
		}

		public ICartesianPointData _getCartesianPointDataModel()
		{
			return (ICartesianPointData)_data;
		}

		public ICartesianSeriesView _getCartesianSeriesView()
		{
			return (ICartesianSeriesView)_owner;
		}

		public bool valueIsOutOfAxesRange
		{
			get
			{
				return outOfAxesRange;
			}
			set
			{
				outOfAxesRange = value;
			}
		}

		/// <summary>
		/// Combines the series' symbol setting with the plot's showSymbol through
		/// _toNonNullBoolean; symbols show only when that yields true.
		/// </summary>
		public virtual bool showSymbol()
		{
			return _Utility._toNonNullBoolean(_getCartesianSeriesView()._symbols(), _getCartesianPlotView().showSymbol()) == true;
		}

		public _DataScaleFilteredType? _dataScaleFilteredType
		{
			get
			{
				return cartesianPointViewScaleFilteredType;
			}
			set
			{
				cartesianPointViewScaleFilteredType = value;
			}
		}

		public virtual IRectangle _getOutlineRectangle()
		{
			return _getRectangle();
		}

		/// <summary>
		/// Numeric x index from the data's x value, or from the stored dimension value when there
		/// is no data; null when neither exists.
		/// </summary>
		public double? _getXValueIndex()
		{
			TDataModel data = _data;
			if (data != null)
			{
				return data._xValue()._value();
			}
			if (xDimensionValue != null)
			{
				return xDimensionValue._value();
			}
			return null;
		}

		public DataValueType _getXValue()
		{
			TDataModel data = _data;
			if (data != null)
			{
				return data._xValue().rawValue;
			}
			if (xDimensionValue != null)
			{
				return xDimensionValue.rawValue;
			}
			return null;
		}

		public void _setXDimensionValue(IDimensionValue dimensionValue)
		{
			xDimensionValue = dimensionValue;
		}

		/// <summary>
		/// Clears the display range before a new layout pass. A point without data under
		/// ShowNulls.Zeros is then shown as 0: the upper dimension value is set to 0, and for range
		/// value definitions the lower end and the min dimension value are set to 0 as well.
		/// </summary>
		public void _resetLayout()
		{
			displayLower = default;
			displayValue = default;
			if (_data != null)
			{
				return;
			}
			if (_getCartesianPlotView()._showNulls() != ShowNulls.Zeros)
			{
				return;
			}
			displayValue = 0.0;
			if (maxDimensionValue != null)
			{
				maxDimensionValue._updatevalue(0.0);
			}
			if (_getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
			{
				displayLower = 0.0;
				if (minDimensionValue != null)
				{
					minDimensionValue._updatevalue(0.0);
				}
			}
		}

		private IDetailValue getDetailValue()
		{
			return _getCartesianSeriesView()._getCartesianSeriesDataModel()._detailValue();
		}

		/// <summary>
		/// Raw data value; always null for a point without data.
		/// </summary>
		public double? _value()
		{
			TDataModel data = _data;
			if (data != null)
			{
				return data._value();
			}
			return null;
		}

		/// <summary>
		/// A point counts as a range point when its data is range data or, with no data, when the
		/// group's y definition is a range definition.
		/// </summary>
		public bool _isRangePointView()
		{
			TDataModel data = _data;
			if (data is ICartesianRangeValuePointData)
			{
				return true;
			}
			if (data == null && _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets the stacking baseline. Range data and data-less range points push it into their
		/// lower dimension value, with null replaced by 0 there, while displayLower keeps the
		/// original null.
		/// </summary>
		public void _setPreviousDisplayValue(double? value)
		{
			displayLower = value;
			TDataModel data = _data;
			if (data is ICartesianRangeValuePointData)
			{
				ICartesianRangeValuePointData cartesianRangeValuePointData = data as ICartesianRangeValuePointData;
				if (!value.HasValue)
				{
					value = 0.0;
				}
				cartesianRangeValuePointData._updateLowerDimensionValue(value);
				return;
			}
			if (data == null && _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition && minDimensionValue != null)
			{
				if (!value.HasValue)
				{
					value = 0.0;
				}
				minDimensionValue._updatevalue(value);
			}
		}

		/// <summary>
		/// Sets the displayed value and pushes it to the matching dimension value: value data, the
		/// upper end of range data, or the max dimension value for a point without data.
		/// </summary>
		public void _setDisplayValue(double? value)
		{
			displayValue = value;
			TDataModel data = _data;
			if (data is ICartesianValuePointData)
			{
				((ICartesianValuePointData)data)._updateDimensionValue(value);
				return;
			}
			if (data is ICartesianRangeValuePointData)
			{
				((ICartesianRangeValuePointData)data)._updateUpperDimensionValue(value);
				return;
			}
			if (data == null && maxDimensionValue != null)
			{
				maxDimensionValue._updatevalue(value);
			}
		}

		/// <summary>
		/// A stacked display value takes precedence over the raw data value.
		/// </summary>
		protected double? _displayValue()
		{
			if (displayValue.HasValue)
			{
				return displayValue;
			}
			TDataModel data = _data;
			if (data is ICartesianValuePointData)
			{
				return ((ICartesianValuePointData)data)._getValue();
			}
			return null;
		}

		protected double? _displayUpper()
		{
			if (displayValue.HasValue)
			{
				return displayValue;
			}
			TDataModel data = _data;
			if (data is ICartesianRangeValuePointData)
			{
				return ((ICartesianRangeValuePointData)data)._getUpper();
			}
			return null;
		}

		/// <summary>
		/// For range data, the baseline wins. If only a display value has been set, null is
		/// returned rather than the raw lower bound, because the stacked upper no longer pairs with
		/// it.
		/// </summary>
		protected double? _displayLower()
		{
			TDataModel data = _data;
			if (data is ICartesianRangeValuePointData)
			{
				if (displayLower.HasValue)
				{
					return displayLower;
				}
				if (displayValue.HasValue)
				{
					return null;
				}
				return ((ICartesianRangeValuePointData)data)._getLower();
			}
			return null;
		}

		/// <summary>
		/// Packs the displayed upper value and lower value into a stack value. The components
		/// depend on whether the data is value data, range data or missing; any other data type
		/// gives null.
		/// </summary>
		public virtual INumberStackValue _getDisplayValue()
		{
			TDataModel data = _data;
			if (data is ICartesianValuePointData)
			{
				return new _NumberStackValueInfo(_displayValue(), displayLower);
			}
			if (data is ICartesianRangeValuePointData)
			{
				return new _NumberStackValueInfo(_displayUpper(), _displayLower());
			}
			if (data == null)
			{
				return new _NumberStackValueInfo(displayValue, displayLower);
			}
			return null;
		}

		/// <summary>
		/// Value data gives [value] or [value, lower] once a baseline is set. Range data gives
		/// [upper, lower], and a point without data gives [displayValue, displayLower]. Other data
		/// types give an empty list.
		/// </summary>
		public virtual List<double?> _getYValues(bool isDisplayed)
		{
			TDataModel data = _data;
			if (data is ICartesianValuePointData)
			{
				if (displayLower.HasValue)
				{
					return new List<double?>((double?[])new double?[2]
					{
						_displayValue(),
						displayLower
					});
				}
				return new List<double?>((double?[])new double?[1]
				{
					_displayValue()
				});
			}
			if (data is ICartesianRangeValuePointData)
			{
				return new List<double?>((double?[])new double?[2]
				{
					_displayUpper(),
					_displayLower()
				});
			}
			if (data == null)
			{
				return new List<double?>((double?[])new double?[2]
				{
					displayValue,
					displayLower
				});
			}
			return new List<double?>();
		}



		/// <summary>
		/// Has no effect on a point without data.
		/// </summary>
		public void _setFilter(bool filtered)
		{
			TDataModel data = _data;
			if (data != null)
			{
				data._filtered = filtered;
			}
		}

		public override IPlotView _getPlotView()
		{
			return _owner._getCartesianGroupView()._getCartesianPlotView();
		}

		/// <summary>
		/// A point is filtered when the base class says so or when pointFiltered is set.
		/// </summary>
		public override bool _isFiltered()
		{
			if (base._isFiltered())
			{
				return true;
			}
			return pointFiltered;
		}

		/// <summary>
		/// Returns |value| divided by the total for the point's category; 0 when there is no data,
		/// no x value or a zero total. For example, a value of -5 with a category total of 20 gives
		/// 0.25.
		/// </summary>
		private double? percentageOfCategory()
		{
			double num = 0.0;
			TDataModel data = _data;
			if (data != null && data._xValue() != null)
			{
				num = _data._getCartesianGroupData()._getCartesianPlotData()._totalValueByCategoryValue(_data);
				if (num == 0.0)
				{
					return 0.0;
				}
				return GrapeCity.DataVisualization.TypeScript.Math.abs(_data._value()) / num;
			}
			return 0.0;
		}

		/// <summary>
		/// Same ratio against the total for the point's detail value; 0 when there is no detail or
		/// the total is 0.
		/// </summary>
		private double? percentageOfDetail()
		{
			double num = 0.0;
			TDataModel data = _data;
			if (data != null && data._detailValue() != null)
			{
				num = _data._getCartesianGroupData()._getCartesianPlotData()._totalValueByDetailsValue(_data);
				if (num == 0.0)
				{
					return 0.0;
				}
				return GrapeCity.DataVisualization.TypeScript.Math.abs(_data._value()) / num;
			}
			return 0.0;
		}

		/// <summary>
		/// Same ratio against the total over all points.
		/// </summary>
		private double? percentageOfAll()
		{
			double num = 0.0;
			TDataModel data = _data;
			if (data != null)
			{
				num = _data._getCartesianGroupData()._getCartesianPlotData()._totalValue(_data);
				if (num == 0.0)
				{
					return 0.0;
				}
				return GrapeCity.DataVisualization.TypeScript.Math.abs(_data._value()) / num;
			}
			return 0.0;
		}

		public void _setWaterfallPointType(string type)
		{
			waterfallPointType = type;
		}

		public string _getWaterfallPointType()
		{
			return waterfallPointType;
		}

		public IRectangle _getRectangle()
		{
			return rect;
		}

		/// <summary>
		/// Setting the rectangle always triggers _afterShapeChanged, even when the value is
		/// unchanged.
		/// </summary>
		public void _setRectangle(IRectangle value)
		{
			rect = value;
			_afterShapeChanged();
		}

		/// <summary>
		/// Returns null for an unset rectangle or the shared _Rectangle.ReadOnlyRect; otherwise
		/// returns a clone of the rectangle.
		/// </summary>
		public virtual IRectangle _getBoundingRectangle()
		{
			IRectangle rectangle = _getRectangle();
			if (rectangle == null || rectangle == _Rectangle.ReadOnlyRect)
			{
				return null;
			}
			return rectangle.clone();
		}

		/// <summary>
		/// For a point with data, writes the detail key into the item dictionary under the
		/// cluster/stack detail field name (if any) and returns the matching item entry. Without
		/// data, or without that entry, it falls back to a property of this view with the same
		/// name.
		/// </summary>
		public object _getPointPathPropertyValue(string pointPathPropertyName)
		{
			if (_data != null)
			{
				TDataModel data = _data;
				Dictionary<string, DataValueType> Field = data._item();
				ISingleFieldDetailEncodingDefinition _EncodingDefinition = _getCartesianPlotView()._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
				if (_EncodingDefinition != null)
				{
					string key = _EncodingDefinition._dataFieldDefinition._getFieldName();
					Field.set(key, detailField());
				}
				if (_Utility._hasProperty(Field, pointPathPropertyName, true))
				{
					return Field.get(pointPathPropertyName);
				}
			}
			return _Utility._getPropertyValue(this, pointPathPropertyName);
		}

		/// <summary>
		/// An unset scale-filter state defers to the base class; any set state other than FilterIn
		/// hides the point.
		/// </summary>
		public override bool _isVisible()
		{
			_DataScaleFilteredType? dataScaleFilteredType = _dataScaleFilteredType;
			_DataScaleFilteredType valueOrDefault = dataScaleFilteredType.GetValueOrDefault();
			if (dataScaleFilteredType.HasValue && valueOrDefault != _DataScaleFilteredType.FilterIn)
			{
				return false;
			}
			return base._isVisible();
		}

		public string waterfallType
		{
			get
			{
				return _getWaterfallPointType();
			}
			// The plot area is marked data-dirty only when the type actually changes, so setting
			// the same value again does not cause a data refresh.
			set
			{
				string waterfallPointType = _getWaterfallPointType();
				if (waterfallPointType != value)
				{
					_setWaterfallPointType(value);
					_getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
				}
			}
		}

		public string valueDefinition
		{
			get
			{
				return _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition()._getIdentifier();
			}
		}

		public DataValueType detail
		{
			get
			{
				return detailField();
			}
		}

		public DataValueType dimension
		{
			get
			{
				return _getXValue();
			}
		}

		public DataValueType value
		{
			get
			{
				TDataModel data = _data;
				if (data != null)
				{
					return (DataValueType)data._value();
				}
				return null;
			}
		}

		public ISeriesModel series
		{
			get
			{
				if (!(_owner is ISeriesModel))
				{
					return null;
				}
				return (ISeriesModel)_owner;
			}
		}

		public int index
		{
			get
			{
				return _index();
			}
		}

		/// <summary>
		/// Neighbor lookups go through the series' point view list by this view's index; the first
		/// point has no previous and the last has no next.
		/// </summary>
		public ICartesianPointModel previous
		{
			get
			{
				double num = _index();
				if (num > 0.0)
				{
					return _CartesianPlotViewModelUtility._toCartesianPointModel((_getCartesianSeriesView()._getCartesianPointViews()).get(num - 1.0));
				}
				return null;
			}
		}

		public ICartesianPointModel next
		{
			get
			{
				double num = _index();
				if (num < _getCartesianSeriesView()._getCartesianPointViews().Count - 1)
				{
					return _CartesianPlotViewModelUtility._toCartesianPointModel((_getCartesianSeriesView()._getCartesianPointViews()).get(num + 1.0));
				}
				return null;
			}
		}

		/// <summary>
		/// True when no unfiltered point in the series has a strictly greater value, with null
		/// values counted as 0. Ties give several maxima; for example, values 3, null, 3 make both
		/// 3s max. Always false for filtered points and for non-value data.
		/// </summary>
		public virtual bool isMax
		{
			get
			{
				bool result;
				if (_data is ICartesianValuePointData)
				{
					if (_isFiltered())
					{
						return false;
					}
					double value2 = (!_value().HasValue) ? 0.0 : _value().Value;
					result = (!_getCartesianSeriesView()._getCartesianPointViews().some(a =>
					{
						if (a._isFiltered())
						{
							return false;
						}
						double valueOrDefault = a._value().HasValue ? a._value().Value : 0.0;
						return valueOrDefault > value2;
					}));
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// Mirror of isMax: true when no unfiltered point has a strictly smaller value, so with
		/// values 3, null, 3 only the null point counts as the minimum.
		/// </summary>
		public virtual bool isMin
		{
			get
			{
				bool result;
				if (_data is ICartesianValuePointData)
				{
					if (_isFiltered())
					{
						return false;
					}
					double value2 = (!_value().HasValue) ? 0.0 : _value().Value;
					result = (!_getCartesianSeriesView()._getCartesianPointViews().some(a =>
					{
						if (a._isFiltered())
						{
							return false;
						}
						double valueOrDefault = a._value().HasValue ? a._value().Value : 0.0;
						return valueOrDefault < value2;
					}));
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public double? offset
		{
			get
			{
				return offsetValue;
			}
			set
			{
				offsetValue = value;
			}
		}

		public override IViewModel parent
		{
			get
			{
				return _getCartesianSeriesView();
			}
		}

		/// <summary>
		/// Reads the token from a token expression, or else the raw expression text. Only the three
		/// point percentage tokens get a default, which is the plot's number format; every other
		/// token returns null.
		/// </summary>
		public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
		{
			string token;
			if (syntaxExpression is ITokenSyntaxExpression)
			{
				token = ((ITokenSyntaxExpression)syntaxExpression).token;
			}
			else
			{
				token = syntaxExpression.syntaxExpression;
			}
			if (token != "@@POINT_PERCENTAGE_OF_CATEGORY" && token != "@@POINT_PERCENTAGE_OF_DETAIL" && token != "@@POINT_PERCENTAGE_OF_ALL")
			{
				return null;
			}
			return _getCartesianPlotView()._stringFormatting().defaultFormat(DataType.Number, true);
		}

		public string _getDefaultFormatType()
		{
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return _getCartesianPlotView()._stringFormatting();
		}

		/// <summary>
		/// Binds the first name in the list against the object and returns that value; an empty or
		/// null list raises DataBindingFieldNotFound.
		/// </summary>
		private object buildAnyValueBinding(object a, List<string> b)
		{
			if (b != null && b.Count > 0)
			{
				foreach (var c in b)
				{
					return new _AnyValueBinding(c)._getValue(a);
				}
			}
			throw new RuntimeError(ErrorCode.DataBindingFieldNotFound, new object[]
			{
				b
			});
		}

		private IValue tokenValueOfCategoryPercentage(List<string> a)
		{
			// Each token helper consumes the first path segment with shift, so the list passed in
			// is changed.
			string name = a.shift();
			if (name == "percentage_Of_All")
			{
				return new _DataValueInfo((DataValueType)"30949", _getCartesianPlotView()._stringFormatting());
			}
			if (name == "percentage_Of_Category")
			{
				double? num = percentageOfCategory();
				if (num.HasValue)
				{
					return new _DataValueInfo((DataValueType)num, _getCartesianPlotView()._stringFormatting());
				}
			}
			return null;
		}

		private IValue tokenValueOfDetailPercentage(List<string> a)
		{
			string name = a.shift();
			if (name == "percentage_Of_Detail")
			{
				return new _DataValueInfo((DataValueType)"28392", _getCartesianPlotView()._stringFormatting());
			}
			if (name == "percentage_Of_Detail")
			{
				double? num = percentageOfDetail();
				if (num.HasValue)
				{
					return new _DataValueInfo((DataValueType)num, _getCartesianPlotView()._stringFormatting());
				}
			}
			return null;
		}

		private IValue tokenValueOfTotalPercentage(List<string> a)
		{
			string name = a.shift();
			if (name == "percentage_Of_Category")
			{
				return new _DataValueInfo((DataValueType)"27023", _getCartesianPlotView()._stringFormatting());
			}
			if (name == "percentage_Of_Category")
			{
				return new _DataValueInfo((DataValueType)percentageOfAll(), _getCartesianPlotView()._stringFormatting());
			}
			return null;
		}

		/// <summary>
		/// Handles field-related names: the value definition's label, the full field value, and the
		/// aggregate name for aggregate or range definitions. A date or number range is returned
		/// whole when no path remains; otherwise the remaining segments are bound against it.
		/// </summary>
		private IValue tokenValueOfValueField(List<string> a)
		{
			string name = a.shift();
			IValueEncodingDefinition valueEncodingDefinition = _getCartesianSeriesView()._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
			if (name == "@@POINT_FIELD_VALUE")
			{
				if (valueEncodingDefinition != null)
				{
					string key = valueEncodingDefinition._getLabel();
					if (key != null)
					{
						return new _DataValueInfo((DataValueType)key, _getCartesianPlotView()._stringFormatting());
					}
				}
				return null;
			}
			if (name == "@@POINT_FULL_FIELD_VALUE")
			{
				TDataModel data = _data;
				if (data is ICartesianRangeValuePointData)
				{
					ICartesianRangeValuePointData iCartesianRangeValuePointData = data as ICartesianRangeValuePointData;
					if (_DataValueTypeUtility._isDate(iCartesianRangeValuePointData.lower) && _DataValueTypeUtility._isDate(iCartesianRangeValuePointData.upper))
					{
						_DateRangeValueInfo dateRangeValueInfo = new _DateRangeValueInfo((Date)iCartesianRangeValuePointData.lower, (Date)iCartesianRangeValuePointData.upper, _getCartesianPlotView()._stringFormatting());
						if (a == null || a.Count <= 0)
						{
							return dateRangeValueInfo;
						}
						return new _DataValueInfo((DataValueType)(Date)buildAnyValueBinding(dateRangeValueInfo, a), _getCartesianPlotView()._stringFormatting());
					}
					if (_DataValueTypeUtility._isNumber(iCartesianRangeValuePointData.lower) && _DataValueTypeUtility._isNumber(iCartesianRangeValuePointData.upper))
					{
						_NumberRangeValueInfo numberRangeValueInfo = new _NumberRangeValueInfo((double?)iCartesianRangeValuePointData.lower, (double?)iCartesianRangeValuePointData.upper, _getCartesianPlotView()._stringFormatting());
						if (a == null || a.Count <= 0)
						{
							return numberRangeValueInfo;
						}
						double? num = (double?)buildAnyValueBinding(numberRangeValueInfo, a);
						if (num.HasValue)
						{
							return new _DataValueInfo((DataValueType)num, _getCartesianPlotView()._stringFormatting());
						}
						return null;
					}
					return null;
				}
				// For non-range data, the field value is read through the aggregate of the value
				// encoding definition.
				IValueEncodingDefinition valueEncodingDefinition2 = _getCartesianSeriesView()._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
				DataValueType dataValue = _getDataFieldValueFromValueEncodingDefinition(valueEncodingDefinition2, this);
				if (dataValue != null)
				{
					return new _DataValueInfo(dataValue, _getCartesianPlotView()._stringFormatting());
				}
				return null;
			}
			if (name == "@@POINT_LABLE")
			{
				if (valueEncodingDefinition != null)
				{
					IAggregateValueEncodingDefinition aggregateValueEncodingDefinition = valueEncodingDefinition is IAggregateValueEncodingDefinition ? (IAggregateValueEncodingDefinition)valueEncodingDefinition : null;
					if (aggregateValueEncodingDefinition != null)
					{
						Aggregate? aggregate = aggregateValueEncodingDefinition._aggregate;
						if (aggregate.HasValue)
						{
							string key2 = _EnumUtility._toStringFromAggregate(aggregate.Value);
							if (key2 != null)
							{
								return new _DataValueInfo((DataValueType)key2, _getCartesianPlotView()._stringFormatting());
							}
						}
						return null;
					}
					IRangeValueEncodingDefinition rangeValueEncodingDefinition = valueEncodingDefinition is IRangeValueEncodingDefinition ? (IRangeValueEncodingDefinition)valueEncodingDefinition : null;
					if (rangeValueEncodingDefinition != null)
					{
						Aggregate? aggregate = rangeValueEncodingDefinition._aggregate;
						if (aggregate.HasValue)
						{
							string key2 = _EnumUtility._toStringFromAggregate(aggregate.Value);
							if (key2 != null)
							{
								return new _DataValueInfo((DataValueType)key2, _getCartesianPlotView()._stringFormatting());
							}
						}
						return null;
					}
				}
			}
			return null;
		}

		private IValue tokenValueOfCategory(List<string> a)
		{
			string name = a.shift();
			if (name == "@@CATEGORY_LABLE")
			{
				IEncodingDefinition encodingDefinition = _getCartesianSeriesView()._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
				if (encodingDefinition is IIdentifierEncodingDefinition)
				{
					string key = ((IIdentifierEncodingDefinition)encodingDefinition)._getLabel();
					if (key != null)
					{
						return new _DataValueInfo((DataValueType)key, _getCartesianPlotView()._stringFormatting());
					}
					return null;
				}
				return null;
			}
			if (name == "@@CATEGORY_FIELD_VALUE")
			{
				DataValueType xValue = _getXValue();
				if (xValue != null)
				{
					return new _DataValueInfo(xValue, _getCartesianPlotView()._stringFormatting());
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Resolves hierarchical category field tokens for the field at index, which defaults to 0;
		/// an index outside the field list gives null.
		/// </summary>
		private IValue tokenValueOfCategoryField(List<string> a, double? index)
		{
			string name = a.shift();
			IEncodingDefinition encodingDefinition = _getCartesianSeriesView()._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
			if (encodingDefinition is ICategoryEncodingDefinition)
			{
				if (index == null)
				{
					index = 0.0;
				}
				List<IDataFieldDefinition> list = (encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions;
				if (list != null && index >= 0 && index < list.Count)
				{
					if (name == "@@CATEGORY_FIELD_MEMBER_LABLE")
					{
						string key = list.get(index)._label;
						if (key != null)
						{
							return new _DataValueInfo((DataValueType)key, _getCartesianPlotView()._stringFormatting());
						}
						return null;
					}
					if (name == "@@CATEGORY_FIELD_MEMBER_VALUE")
					{
						TDataModel data = _data;
						if (data != null)
						{
							List<DataValueType> list2 = data._xValue()._keys;
							// Keys are read in reverse order of the field index: with 3 keys,
							// index 0 reads the key at position 2.
							double? num2 = data._xValue()._keys.Count - index - 1.0;
							DataValueType key4 = list2.get(num2);
							if (key4 != null)
							{
								return new _DataValueInfo(key4, _getCartesianPlotView()._stringFormatting());
							}
						}
						return null;
					}
				}
			}
			return null;
		}

		private IValue tokenValueOfDetailField(List<string> a)
		{
			string name = a.shift();
			IDetailValue detailValue = getDetailValue();
			if (detailValue != null && detailValue._definition() != null)
			{
				if (name == "@@DETAIL_FIELD_MEMBER_LABLE")
				{
					string key = detailValue._definition()._dataFieldDefinition._label;
					if (key != null)
					{
						return new _DataValueInfo((DataValueType)key, _getCartesianPlotView()._stringFormatting());
					}
					return null;
				}
				if (name == "@@DETAIL_FIELD_MEMBER_VALUE")
				{
					DataValueType key2 = detailValue._key();
					if (key2 != null)
					{
						return new _DataValueInfo(key2, _getCartesianPlotView()._stringFormatting());
					}
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// XY definitions read their field without aggregation, and aggregate definitions use their
		/// aggregate or None when it is unset. Other definition types give null.
		/// </summary>
		private DataValueType _getDataFieldValueFromValueEncodingDefinition(IValueEncodingDefinition a, IPointView b)
		{
			IXyValueEncodingDefinition xyValueEncodingDefinition = null;
			DataValueType result = null;
			if (a is IXyValueEncodingDefinition)
			{
				xyValueEncodingDefinition = a as IXyValueEncodingDefinition;
				return b._getAggregateValue(xyValueEncodingDefinition._getDataFieldDefinition(), Aggregate.None);
			}
			if (a is IAggregateValueEncodingDefinition)
			{
				IAggregateValueEncodingDefinition aggregateValueEncodingDefinition = a as IAggregateValueEncodingDefinition;
				Aggregate? aggregate = aggregateValueEncodingDefinition._aggregate;
				return b._getAggregateValue(aggregateValueEncodingDefinition._fieldDefinition, (aggregate == null) ? Aggregate.None : aggregate.Value);
			}
			return result;
		}

		/// <summary>
		/// Splits the path on "/" and dispatches on the token to a helper, which consumes the first
		/// segment. A null token or an unknown token gives null; the color, shape and size tokens
		/// pass the whole path to the token proxy utility.
		/// </summary>
		public virtual IValue getTokenValue(string token, string path, double? index)
		{
			if (token == null)
			{
				return null;
			}
			List<string> list = path.split("/");
			if (token == "@@POINT_PERCENTAGE_OF_ALL")
			{
				return tokenValueOfCategoryPercentage(list);
			}
			if (token == "@@POINT_PERCENTAGE_OF_CATEGORY")
			{
				return tokenValueOfDetailPercentage(list);
			}
			if (token == "@@POINT_PERCENTAGE_OF_DETAIL")
			{
				return tokenValueOfTotalPercentage(list);
			}
			if (token == "@@POINT_PERCENTAGE_OF_SUBTOTAL")
			{
				return tokenValueOfValueField(list);
			}
			if (token == "@@CATEGORY_PERCENTAGE_OF_ALL")
			{
				return tokenValueOfCategory(list);
			}
			if (token == "@@CATEGORY_PERCENTAGE_OF_CATEGORY")
			{
				return tokenValueOfCategoryField(list, index);
			}
			if (token == "@@DETAIL_PERCENTAGE_OF_SUBTOTAL")
			{
				return tokenValueOfDetailField(list);
			}
			if (token == "@@POINT_FIELD_COLOR")
			{
				return _PointViewTokenProxyUtility._getColorFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
			}
			if (token == "@@POINT_FIELD_SHAPE")
			{
				return _PointViewTokenProxyUtility._getShapeFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
			}
			if (token == "@@POINT_FIELD_SIZE")
			{
				return _PointViewTokenProxyUtility._getSizeFieldProperty(this, _getCartesianPlotView()._stringFormatting(), path);
			}
			return null;
		}

		public object getIdentifierValue(string identifier)
		{
			return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
		}

		/// <summary>
		/// Answers with this view for the four interface names it handles directly and defers every
		/// other name to the base class.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name != "ICartesianPointModel" && name != "IWaterfallPointModel" && name != "IQueryShowTooltipModel" && name != "IShowTrackerViewModel")
			{
				return base.queryInterface(name);
			}
			return this;
		}
	}
}
