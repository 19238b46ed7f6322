/*
 * Models one stock data point with high, low, open and close values on a cartesian plot. A point
 * is "alternate" (rising) when both open and close exist and open < close. That test, together
 * with whether the plot config defines altStyle, picks both the style builder and how the default
 * style model is trimmed. Label and tooltip text comes from getTokenValue, which dispatches on the
 * token name to per-token helpers, and each helper then switches on the path. Drawing goes through
 * a pipeline created in the constructor and flushed by _drawView.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Quadrangles;
using GrapeCity.DataVisualization.Linq;
using GrapeCity.DataVisualization.Style;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Infrastructure;
using static GrapeCity.DataVisualization.Chart._Constants;
using GrapeCity.DataVisualization.Chart.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Json.Converter;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseStockPointView<TOwnerView> : _BaseCartesianPointView<ICartesianPlotDefinition, TOwnerView, IStockValuePointData, IPointStyleBuilder>, IStockPointView where TOwnerView: class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
		public _BaseStockPointView(TOwnerView plotView, IStockValuePointData data, int index) : base(plotView, data, index)
		{
			// The pipeline is created here with this point as its owner, so it exists before
			// _drawView flushes it.
			_drawablePipeline = new _DisplayablePipeLine(this);
		}

		protected override IPointStyleBuilder _createStyleBuilder()
		{
			// A rising point with a configured altStyle gets the original-alt builder, and a
			// rising point without one gets the alt builder. Falling points, points with equal
			// open and close, and points missing open or close get the plain stock builder.
			if (_isAlternate())
			{
				if (_getPlotDefinition()._plotConfigOption.altStyle != null)
					return new _StockPointWithOriginalAltStyleBuilder<_BaseStockPointView<TOwnerView>>();
				return new _StockPointWithAltStyleBuilder<_BaseStockPointView<TOwnerView>>();
			}

			return new _StockPointStyleBuilder<_BaseStockPointView<TOwnerView>>();
		}

		public IStockValuePointData _getStockValuePointDataModel()
		{
			return _data;
		}

		public double? high => _data._getHigh();

		public double? low => _data._getLow();

		public double? open => _data._getOpen();

		public double? close => _data._getClose();

		public override List<double?> _getYValues(bool isDisplayed)
		{
			// The order is high, low, open, close, and isDisplayed is ignored. Any entry may be
			// null when the data lacks that value.
			return new List<double?>() { _data._getHigh(), _data._getLow(), _data._getOpen(), _data._getClose() };
		}

		public override INumberStackValue _getDisplayValue()
		{
			// The stack value spans the whole price range; for example, high 12, low 8, open 9 and
			// close 11 give a maximum of 12 and a minimum of 8.
			var yValues = _getYValues(isDisplayed: false);

			return new _NumberStackValueInfo(Math.max(yValues.toArray()), Math.min(yValues.toArray()));
		}

		/// <summary>
		/// A stock point never reports itself as a max or min point, whatever its values.
		/// </summary>
		public override bool isMax => false;

		public override bool isMin => false;

		public bool _isAlternate()
		{
			var stockData = _data;
			var open = stockData._getOpen();
			var close = stockData._getClose();
			// A missing open or close makes the point non-alternate. For example, open 10 and
			// close 12 give true, while open 12 and close 12 give false.
			if (open == null || close == null)
				return false;
			return open < close;
		}

		private IDataPointStyleOption _getDefaultStyleOption()
		{
			// The configured altStyle replaces the base style only for rising points; every other
			// case falls back to the plot's base style.
			if (this._isAlternate())
			{
				if (_getPlotDefinition()._plotConfigOption.altStyle != null)
					return _getPlotDefinition()._plotConfigOption.altStyle;
			}

			return _getPlotDefinition()._plotConfigOption.style;
		}

		protected override _DataPointStyleOptionModel _createStyleModel()
		{
			var model = new _DataPointStyleOptionModel(this._getDefaultStyleOption());

			// For a rising point with no altStyle, the base style is reused with its fill cleared.
			// When altStyle exists, its background and quadrangle styles are cleared instead. The
			// series style is merged in only after these adjustments.
			if (this._isAlternate())
			{
				if (_getPlotDefinition()._plotConfigOption.altStyle == null)
				{
					model.fill = null;
				}
				else
				{
					model.backgroundStyle = null;
					model.quadrangleStyle = null;
				}
			}
				
			_DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(model, _getSeriesStyleOption());
			return model;
		}

		protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			// Unlike the tooltip proxy, the data label proxy adds a text-format proxy built from
			// the text option's format string.
			var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this);
			var textFormatProxy = new _PointViewTextFormatProxy(_getTextOption().format, this);
			return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
		}

		protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, _getCartesianPlotView()._stringFormatting(), this);
			return new _TemplateProxyAgent(tokenProxy, this, this);
		}

		protected override string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			string defaultTemplate = "";
			ICartesianHierarchicalCategoryEncodingDefinition xEncoding = null;
			var tooltipTemplateLines = new List<string>();
			var tokenNames = new List<string>();

			// When a category encoding exists, the tooltip opens with an x line. The encoding name
			// of its first data field is added to tokenNames, which is passed on to the
			// content-line builder.
			switch (_getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition())
			{
				case null: break;
				default:
					xEncoding = (ICartesianHierarchicalCategoryEncodingDefinition)_getDefinition()._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
					tooltipTemplateLines.push("{#x}<br/>");
					tokenNames.push(xEncoding._dataFieldDefinitions[0]._getDataField()._getEncodingName());
					break;
			}

			var contentLines = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, tokenNames, true);

			tooltipTemplateLines = tooltipTemplateLines.concat(contentLines);
			defaultTemplate = tooltipTemplateLines.join("");
			return defaultTemplate;
		}

		protected override IGraphicsShape _buildBackgroundGraphicsShape()
		{
			return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
		}

		protected readonly _DisplayablePipeLine _drawablePipeline;

		public override bool _isVisible()
		{
			// Only points flagged as out of axes range get the extra check. Their outline must
			// intersect the y axis plot rectangle, or else the x axis one if only that is a line
			// axis, or else the plot view rectangle; otherwise the point is hidden.
			if (valueIsOutOfAxesRange)
			{
				var plotArea = _getOutlineRectangle();
				IRectangle rectangle = null;
				var cartesianGroupView = _getCartesianGroupView();
				var xAxisView = cartesianGroupView._xAxisView();
				var yAxisView = cartesianGroupView._yAxisView();
				if (yAxisView != null && yAxisView is ILineAxisView)
					rectangle = ((ILineAxisView)yAxisView)._plotRect();
				else if (xAxisView != null && xAxisView is ILineAxisView)
					rectangle = ((ILineAxisView)xAxisView)._plotRect();
				else 
					rectangle = _getCartesianPlotView()._rectangle();

				if (!plotArea.intersectsWith(rectangle))
					return false;
			}
			return base._isVisible();
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			// All drawing is delegated to the pipeline built in the constructor.
			_drawablePipeline._flush(render, context);
		}

		/// <summary>
		/// The body is empty, so drawing here does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void _draw(IRender render, IRenderContext context)
		{
		}

		public bool _cutOff()
		{
			return false;
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// A miss returns null when the z-level differs, when there is no rectangle, or when
			// the point lies outside the rectangle. A non-null prediction can still veto the
			// result.
			if (_zLevel != currentZLevel)
				return null;

			var rectangle = _getRectangle();
			if (rectangle == null)
				return null;
			if (!rectangle.contains(point))
				return null;
			var result = _createPointHitTestResult(point, null);

			if (prediction != null && !prediction.predicate(result))
				return null;

			return result;
		}

		/// <summary>
		/// The "dataValue" path yields an empty-string value, and the value-named path yields the
		/// formatted number or null when that value is missing. Any other path gives null; the low,
		/// open and close helpers follow the same pattern.
		/// </summary>
		private IValue _getHighProperty(string property)
		{
			switch (property)
			{
				case "dataValue":
					return new _DataValueInfo("", _getCartesianPlotView()._stringFormatting());
				case "high":	
					var high = this.high;
					if (high != null)
						return new _DataValueInfo(high.Value, _getCartesianPlotView()._stringFormatting());
					return null;
			}
			return null;
		}

		private IValue _getLowProperty(string property)
		{
			switch (property)
			{
				case "dataValue":
					return new _DataValueInfo("", _getCartesianPlotView()._stringFormatting());
				case "low":
					var low = this.low;
					if (low != null)
						return new _DataValueInfo(low.Value, _getCartesianPlotView()._stringFormatting());
					return null;
			}

			return null;
		}

		protected IValue _getOpenProperty(string property)
		{
			switch (property)
			{
				// Open uses "openDataValue" rather than "dataValue" for its empty placeholder.
				case "openDataValue":
					return new _DataValueInfo("", _getCartesianPlotView()._stringFormatting());
				case "open":
					var open = this.open;
					if (open != null)
						return new _DataValueInfo(open.Value, _getCartesianPlotView()._stringFormatting());
					return null;
			}

			return null;
		}

		protected IValue _getCloseProperty(string property)
		{
			switch (property)
			{
				// Close likewise uses "closeDataValue" for its placeholder.
				case "closeDataValue":
					return new _DataValueInfo("", _getCartesianPlotView()._stringFormatting());
				case "close":
					var close = this.close;
					if (close != null)
						return new _DataValueInfo(close.Value, _getCartesianPlotView()._stringFormatting());
					return null;
			}

			return null;
		}

		private IValue _getYProperty(string property)
		{
			var yEncodingDefinition = _owner._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

			switch(property)
			{
				// The "y" path returns the label of the group's y encoding, or null when there is
				// no encoding or no label.
				case "y":
					if (yEncodingDefinition != null)
					{
						var label = yEncodingDefinition._getLabel();
						if (label != null)	
							return new _DataValueInfo(label, _getCartesianPlotView()._stringFormatting());
					}
					return null;
			}

			// Other paths read from an HLOC value that holds all four prices. "dataValue" returns
			// a fresh copy of it, and any other path is looked up by property name and returned
			// only if it converts to a data value type.
			var dataValueModel = new _HLOCValueInfo(high, low, open, close, _getCartesianPlotView()._stringFormatting());
			if (dataValueModel != null)
			{
				if (property == "dataValue")
				{
					return new _HLOCValueInfo(dataValueModel.high, dataValueModel.low, dataValueModel.open, dataValueModel.close, _getCartesianPlotView()._stringFormatting());
				}

				var res = _DataValueTypeUtility._toDataValueTypeOrNull(new _AnyValueBinding(property)._getValue(dataValueModel));
				if (res != null)
					return new _DataValueInfo(res, _getCartesianPlotView()._stringFormatting());
			}
			return null;
		}


		private IValue _getXProperty(string property)
		{
			switch (property)
			{
				case "x":
					var xVal = _getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
					// The "x" label is given only when the x encoding is a dimension encoding;
					// every other encoding type yields null.
					switch (xVal)
					{
						case IDimensionEncodingDefinition dimensionEncodingDefinition:
							var label = dimensionEncodingDefinition._getLabel();
							if (label != null)
								return new _DataValueInfo(label, _getCartesianPlotView()._stringFormatting());
							return null;
					}
					return null;
				case "xDataValue":
					var model = _getXValue();
					if (model != null)
						return new _DataValueInfo(model, _getCartesianPlotView()._stringFormatting());
					return null;
			}
			return null;
		}

		private IValue _getTokenAtProperty(string property, double? index)
		{
			switch (_getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition())
			{
				case null:
					return null;
				case ICartesianHierarchicalCategoryEncodingDefinition xEncoding:
					// A missing index defaults to 0, so tokenAt without an index refers to the
					// first data field. An index outside the field list gives null; with two
					// fields, index 2 returns null.
					if (index == null)
						index = 0;
					var tokenDefinition = xEncoding._dataFieldDefinitions;
					if (tokenDefinition != null && index >= 0 && index < tokenDefinition.Count)
					{
						switch (property)
						{
							case "name":
								var name = tokenDefinition.get(index)._label;
								if (name != null)
									return new _DataValueInfo(name, _getCartesianPlotView()._stringFormatting());
								return null;
							case "xDataValue":
								var model = _getXValue();
								if (model != null)
									return new _DataValueInfo(model, _getCartesianPlotView()._stringFormatting());
								return null;
						}
					}
					return null;
			}
			return null;
		}

		public override IValue getTokenValue(string token, string path, double? index)
		{
			// A null or unrecognized token returns null instead of throwing.
			if (token == null)
				return null;

			switch (token)
			{
				case "high":
					return _getHighProperty(path);
				case "low":
					return _getLowProperty(path);
				case "open":
					return _getOpenProperty(path);
				case "close":
					return _getCloseProperty(path);
				case "x":
					return _getXProperty(path);
				case "tokenAt":
					return _getTokenAtProperty(path, index);
				case "y":
					return _getYProperty(path);
			}
			return null;
		}

		public override bool _contains(double x, double y)
		{
			// This always returns false whatever the coordinates, so point selection relies on the
			// rectangle test in _hitTest.
			return false;		
		}

		public IStyleOption _getAltStyleOption()
		{
			// Each alt-style getter returns altStyle from its matching option, or null when that
			// option is absent. The hover option comes from the plot view rather than from the
			// point.
			var pointStyleOption = _getDataPointStyleOption();
			if (pointStyleOption == null)
				return null;
			return pointStyleOption.altStyle;
		}

		public IStyleOption _getSelectedAltStyleOption()
		{
			var selectedOption = _getSelectedStyleOption();
			if (selectedOption == null)
				return null;
			return selectedOption.altStyle;
		}

		public IStyleOption _getUnselectedAltStyleOption()
		{
			var unselectedOption = _getUnselectedStyleOption();
			if (unselectedOption == null)
				return null;
			return unselectedOption.altStyle;
		}

		public IStyleOption _getHoverAltStyleOption()
		{
			var hoverOption = _getPlotView()._getHoverStyleOption();
			if (hoverOption == null)
				return null;
			return hoverOption.altStyle;
		}
	}
}
