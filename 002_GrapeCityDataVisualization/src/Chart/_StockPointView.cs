/*
 * Represents one stock data point of a cartesian series and feeds its high, low, open and close
 * values into styling, hit testing, visibility and template tokens. The four values serve as the
 * point's y values, and their max and min form its displayed range. A point whose open is below
 * its close counts as alternate and takes the plot's altStyle when one is configured. Label and
 * tooltip token lookups go through getTokenValue, which routes each token to a helper. Each helper
 * maps a path to a label or to one of the point's values and returns null when nothing matches.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	// (238,1)-(395,2)
	public class _StockPointView : _BaseCartesianPointView<ICartesianSeriesView, IStockValuePointData>, IStockPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IDisplayable
	{
		/// <summary>
		/// Returns the underlying data object itself. The high, low, open and close properties
		/// below read from this same object on every access, so they always reflect its current
		/// state.
		/// </summary>
		public IStockValuePointData _getStockValuePointDataModel() // (240,3)-(242,4)
		{
			// (241,4)-(241,28)
			return _data;
		}
		/// <summary>
		/// Any of these four values can be null when the data lacks it, which is why _isAlternate
		/// and the property helpers check for a value before using it.
		/// </summary>
		public System.Nullable<double> high // (244,82)-(244,105)
		{
			get // (244,86)-(244,105)
			{
				// (244,86)-(244,105)
				return _data._getHigh();
			}
		}
		public System.Nullable<double> low // (245,80)-(245,102)
		{
			get // (245,83)-(245,102)
			{
				// (245,83)-(245,102)
				return _data._getLow();
			}
		}
		public System.Nullable<double> open // (246,82)-(246,105)
		{
			get // (246,86)-(246,105)
			{
				// (246,86)-(246,105)
				return _data._getOpen();
			}
		}
		public System.Nullable<double> close // (247,83)-(247,107)
		{
			get // (247,87)-(247,107)
			{
				// (247,87)-(247,107)
				return _data._getClose();
			}
		}
		/// <summary>
		/// The values are ordered high, low, open, close. The isDisplayed flag is ignored, so both
		/// kinds of request get the same list, and null entries stay in it.
		/// </summary>
		public override System.Collections.Generic.List<System.Nullable<double>> _getYValues(bool isDisplayed) // (249,3)-(251,4)
		{
			// (250,4)-(250,101)
			return new System.Collections.Generic.List<System.Nullable<double>>() { _data._getHigh(), _data._getLow(), _data._getOpen(), _data._getClose() };
		}
		/// <summary>
		/// Reduces the four y values to a max/min pair. For example, high 12, low 8, open 9 and
		/// close 11 give max 12 and min 8.
		/// </summary>
		public override INumberStackValue _getDisplayValue() // (253,3)-(257,4)
		{
			// (254,4)-(254,71)
			System.Collections.Generic.List<System.Nullable<double>> yValues = this._getYValues(false);
			// (255,4)-(256,94)
			return new _NumberStackValueInfo(new System.Nullable<double>(GrapeCity.DataVisualization.TypeScript.Math.max(yValues.toArray())), new System.Nullable<double>(GrapeCity.DataVisualization.TypeScript.Math.min(yValues.toArray())));
		}
		/// <summary>
		/// Both the max and the min flag are fixed at false for stock points, whatever their
		/// values.
		/// </summary>
		public override bool isMax // (259,3)-(259,25)
		{
			get // (259,13)-(259,25)
			{
				// (259,24)-(259,25)
				return false;
			}
		}
		public override bool isMin // (260,3)-(260,25)
		{
			get // (260,13)-(260,25)
			{
				// (260,24)-(260,25)
				return false;
			}
		}
		/// <summary>
		/// True only when open and close are both present and open is strictly less than close.
		/// Open 9 with close 11 is alternate, while equal values or a missing value are not.
		/// </summary>
		public bool _isAlternate() // (262,3)-(267,4)
		{
			// (263,4)-(263,35)
			System.Nullable<double> open_1 = this._data._getOpen();
			// (264,4)-(264,37)
			System.Nullable<double> close_1 = this._data._getClose();
			// (265,4)-(265,62)
			if (!open_1.HasValue || !close_1.HasValue)
			{
				// (265,18)-(265,28)
				return false;
			}
			// (266,4)-(266,62)
			System.Nullable<double> openValue = open_1;
			// (266,22)-(266,62)
			System.Nullable<double> closeValue = close_1;
			// (266,30)-(266,62)
			return openValue.GetValueOrDefault() < closeValue.GetValueOrDefault() & openValue.HasValue & closeValue.HasValue;
		}
		/// <summary>
		/// Alternate points take altStyle when the plot config defines one. All other points,
		/// including alternate points without an altStyle, take the normal style.
		/// </summary>
		private GrapeCity.DataVisualization.Options.IDataPointStyleOption _getCurrentStyle() // (269,3)-(275,4)
		{
			// (270,4)-(274,5)
			if (this._isAlternate())
			{
				// (270,18)-(272,5)
				if (this._getDefinition()._plotConfigOption.altStyle != null)
				{
					// (271,5)-(271,47)
					return this._getDefinition()._plotConfigOption.altStyle;
				}
			}
			// (273,4)-(273,44)
			return this._getDefinition()._plotConfigOption.style;
		}
		/// <summary>
		/// Builds the style from _getCurrentStyle and then adjusts alternate points. Without an
		/// altStyle, the fill taken from the normal style is cleared; with an altStyle, the
		/// background and quadrangle styles are cleared instead. The series style is merged in
		/// after these adjustments.
		/// </summary>
		protected override _DataPointStyleOptionModel _createStyleModel() // (277,3)-(286,4)
		{
			// (278,4)-(278,46)
			_DataPointStyleOptionModel style = new _DataPointStyleOptionModel(this._getCurrentStyle());
			// (280,4)-(283,5)
			if (this._isAlternate())
			{
				// (281,5)-(281,52)
				if (this._getDefinition()._plotConfigOption.altStyle == null)
				{
					// (282,7)-(282,30)
					style.fill = null;
				}
				else
				{
					// (285,7)-(285,34)
					style.backgroundStyle = null;
					style.quadrangleStyle = null;
				}
			}
			// (288,4)-(288,93)
			_DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(style, this._getCartesianSeriesView()._seriesStyle());
			// (290,4)-(290,16)
			return style;
		}
		/// <summary>
		/// A data label combines a token proxy, bound to this point and the plot's string
		/// formatting, with a text-format proxy built from the text option's format.
		/// </summary>
		protected override ITemplateProxy _getDataLabelTemplateProxy(System.Collections.Generic.List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) // (292,3)-(295,4)
		{
			// (293,4)-(293,155)
			_PointViewTokenProxy tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._getCartesianPlotView()._stringFormatting(), this);
			// (294,4)-(294,135)
			_PointViewTextFormatProxy textFormatProxy = new _PointViewTextFormatProxy(this._getTextOption().format, this);
			// (295,4)-(295,82)
			return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
		}
		/// <summary>
		/// Unlike data labels, tooltips use this point itself as the text-format proxy.
		/// </summary>
		protected override ITemplateProxy _getTooltipTemplateProxy(System.Collections.Generic.List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) // (297,3)-(300,4)
		{
			// (298,4)-(298,157)
			_PointViewTokenProxy tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._getCartesianPlotView()._stringFormatting(), this);
			// (299,4)-(299,63)
			return new _TemplateProxyAgent(tokenProxy, this, this);
		}
		/// <summary>
		/// Builds one comma-separated template that starts with the "valueX: " entry for the x
		/// value name, followed by the placeholders derived from the content encodings. With two
		/// placeholders, for example, the result is the x entry and both placeholders joined by ",
		/// ".
		/// </summary>
		protected override string _getDefaultTooltipTemplate(System.Collections.Generic.List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) // (302,3)-(315,4)
		{
			System.Collections.Generic.List<string> placeholders = new System.Collections.Generic.List<string>();
			// (304,4)-(304,42)
			System.Collections.Generic.List<string> templates = new System.Collections.Generic.List<string>();
			// (305,4)-(305,58)
			templates.push("valueX: " + _XyHlocStockValueEncodingDefinition._xValueName);
			// (308,4)-(308,159)
			placeholders = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, placeholders, true);
			// (313,4)-(313,55)
			templates = templates.concat(placeholders);
			// (314,4)-(314,38)
			return templates.join(", ");
		}
		/// <summary>
		/// The background shape comes from the shared default cartesian background layout policy.
		/// </summary>
		protected override IGraphicsShape _buildBackgroundGraphicsShape() // (317,3)-(319,4)
		{
			// (318,4)-(318,77)
			return _XyCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
		}
		/// <summary>
		/// Only points flagged as out of axes range are tested geometrically. Their outline is
		/// checked against the y axis plot rectangle when the y axis is a line axis, otherwise the
		/// x axis plot rectangle when that is a line axis, and otherwise the whole plot view
		/// rectangle. A point whose outline misses that rectangle is hidden. Points that pass this
		/// test, or were never flagged, fall through to the base visibility rule.
		/// </summary>
		public override bool _isVisible() // (321,3)-(337,4)
		{
			// (322,4)-(336,5)
			if (this.valueIsOutOfAxesRange)
			{
				// (323,5)-(323,50)
				IRectangle rectangle = this._getOutlineRectangle();
				// (324,5)-(324,26)
				IRectangle clippingRectangle = null;
				// (325,5)-(325,50)
				ICartesianGroupView groupView = this._getCartesianGroupView();
				// (326,5)-(326,43)
				IAxisView xAxisView = groupView._xAxisView();
				// (327,5)-(327,43)
				IAxisView yAxisView = groupView._yAxisView();
				// (328,5)-(329,47)
				if (yAxisView != null && yAxisView is ILineAxisView)
				{
					// (329,6)-(329,47)
					clippingRectangle = (yAxisView as ILineAxisView)._plotRect();
				}
				else
				{
					// (331,15)-(332,47)
					if (xAxisView != null && xAxisView is ILineAxisView)
					{
						// (332,6)-(332,47)
						clippingRectangle = (xAxisView as ILineAxisView)._plotRect();
					}
					else
					{
						// (334,6)-(334,54)
						clippingRectangle = this._getCartesianPlotView()._rectangle();
					}
				}
				// (335,5)-(335,71)
				if (rectangle.intersectsWith(clippingRectangle) == false)
				{
					// (335,48)-(335,57)
					return false;
				}
			}
			// (338,4)-(338,29)
			return base._isVisible();
		}
		// (400,66)-(400,78)
		protected readonly DisplayablePipeLine _drawablePipeline = new DisplayablePipeLine();
		/// <summary>
		/// Drawing is handed entirely to the pipeline, which flushes with the given render and
		/// context.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context) // (384,3)-(386,4)
		{
			// (385,4)-(385,49)
			this._drawablePipeline._flush(render, context);
		}
		public virtual void _draw(IRender render, IRenderContext context) // (388,3)-(390,4)
		{
		}
		public virtual bool _contains(IPoint point) // (392,3)-(394,4)
		{
			// (393,4)-(393,16)
			return false;
		}
		public bool _cutOff() // (396,3)-(398,4)
		{
			// (397,4)-(397,16)
			return false;
		}
		/// <summary>
		/// A hit needs a matching z-level and a rectangle that exists and contains the point. The
		/// result is tagged as a DataPoint element. When a prediction is supplied, its predicate
		/// must also accept the result, or null is returned.
		/// </summary>
		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) // (402,3)-(420,4)
		{
			// (403,4)-(404,21)
			if (this._zLevel != currentZLevel)
			{
				// (404,6)-(404,18)
				return null;
			}
			// (405,4)-(405,40)
			IRectangle rectangle = this._getRectangle();
			// (406,4)-(419,5)
			if (rectangle != null)
			{
				// (407,5)-(407,44)
				if (rectangle.contains(point))
				{
					// (408,6)-(408,91)
					IHitTestResult result = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.DataPoint, null);
					// (409,6)-(413,7)
					if (prediction != null)
					{
						// (410,7)-(412,21)
						if (prediction != null && !prediction.predicate(result))
						{
							// (412,8)-(412,20)
							return null;
						}
					}
					// (414,5)-(414,17)
					return result;
				}
			}
			// (416,4)-(416,16)
			return null;
		}
		/// <summary>
		/// Handles paths for the x value token. The x definition path returns the shared digits
		/// constant, and the y definition path returns the point's x value. Any other path, or a
		/// missing x value, gives null.
		/// </summary>
		private IValue _getXValueProperty(string property) // (422,3)-(440,4)
		{
			// (423,4)-(425,5)
			if (property == _DataFieldEncodingDefinition._xValueDefinitionProperties)
			{
				// (424,5)-(424,155)
				return new _DataValueInfo(_StockValueEncodingOptionExtension._digits, this._getCartesianPlotView()._stringFormatting());
			}
			// (426,4)-(428,5)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				GrapeCity.DataVisualization.Options.DataValueType type = this._getXValue();
				// (428,5)-(430,6)
				if (type != null)
				{
					// (429,6)-(429,66)
					return new _DataValueInfo(type, this._getCartesianPlotView()._stringFormatting());
				}
				// (431,5)-(431,17)
				return null;
			}
			// (433,4)-(433,16)
			return null;
		}
		/// <summary>
		/// The high, low, open and close helpers share one shape. Their own definition name as the
		/// path returns the digits constant with the plot's string formatting, and the y definition
		/// path returns the matching value, or null when it is missing. Any other path returns
		/// null.
		/// </summary>
		private IValue _getHighProperty(string property) // (442,3)-(460,4)
		{
			// (443,4)-(445,5)
			if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionHigh)
			{
				// (444,5)-(444,156)
				return new _DataValueInfo(_StockValueEncodingOptionExtension._digits, this._getCartesianPlotView()._stringFormatting());
			}
			// (446,4)-(448,5)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (447,5)-(447,56)
				System.Nullable<double> number = this.high;
				// (448,5)-(450,6)
				if (number != null)
				{
					// (449,6)-(449,72)
					return new _DataValueInfo(number, this._getCartesianPlotView()._stringFormatting());
				}
				// (451,5)-(451,17)
				return null;
			}
			// (453,4)-(453,16)
			return null;
		}
		private IValue _getLowProperty(string property) // (464,3)-(482,4)
		{
			// (465,4)-(467,5)
			if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionLow)
			{
				// (466,5)-(466,154)
				return new _DataValueInfo(_StockValueEncodingOptionExtension._digits, this._getCartesianPlotView()._stringFormatting());
			}
			// (468,4)-(470,5)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (469,5)-(469,55)
				System.Nullable<double> number = this.low;
				// (470,5)-(472,6)
				if (number != null)
				{
					// (471,6)-(471,71)
					return new _DataValueInfo(number, this._getCartesianPlotView()._stringFormatting());
				}
				// (473,5)-(473,17)
				return null;
			}
			// (475,4)-(475,16)
			return null;
		}
		/// <summary>
		/// The open and close helpers are protected, unlike the high and low helpers, so derived
		/// views can call them.
		/// </summary>
		protected IValue _getOpenProperty(string property) // (485,5)-(503,6)
		{
			// (486,6)-(488,7)
			if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionOpen)
			{
				// (487,7)-(487,157)
				return new _DataValueInfo(_StockValueEncodingOptionExtension._digits, this._getCartesianPlotView()._stringFormatting());
			}
			// (489,6)-(491,7)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (490,7)-(490,57)
				System.Nullable<double> number = this.open;
				// (491,7)-(493,8)
				if (number != null)
				{
					// (492,8)-(492,73)
					return new _DataValueInfo(number, this._getCartesianPlotView()._stringFormatting());
				}
				// (494,7)-(494,19)
				return null;
			}
			// (496,6)-(496,18)
			return null;
		}
		protected IValue _getCloseProperty(string property) // (506,5)-(524,6)
		{
			// (507,6)-(509,7)
			if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionClose)
			{
				// (508,7)-(508,158)
				return new _DataValueInfo(_StockValueEncodingOptionExtension._digits, this._getCartesianPlotView()._stringFormatting());
			}
			// (510,6)-(512,7)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (511,7)-(511,58)
				System.Nullable<double> number = this.close;
				// (512,7)-(514,8)
				if (number != null)
				{
					// (513,8)-(513,73)
					return new _DataValueInfo(number, this._getCartesianPlotView()._stringFormatting());
				}
				// (515,7)-(515,19)
				return null;
			}
			// (517,6)-(517,18)
			return null;
		}
		/// <summary>
		/// Handles the value token. The value definition path returns the label of the group's y
		/// value definition, or null when the definition or its label is missing. Every other path
		/// works on a snapshot of the four values. The hloc path returns a new HLOC info built from
		/// that snapshot. Any other path is bound by name against the snapshot and converted to a
		/// data value type, and a null conversion gives null.
		/// </summary>
		private IValue _getValueProperty(string property) // (526,3)-(540,4)
		{
			// (527,4)-(527,69)
			IValueEncodingDefinition valueEncodingDefinition = this._getCartesianSeriesView()._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
			// (528,4)-(530,5)
			if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionValue)
			{
				// (529,5)-(531,6)
				if (valueEncodingDefinition != null)
				{
					// (530,6)-(530,40)
					string digits = valueEncodingDefinition._getLabel();
					// (531,6)-(533,7)
					if (digits != null)
					{
						// (532,7)-(532,71)
						return new _DataValueInfo(digits, this._getCartesianPlotView()._stringFormatting());
					}
				}
				// (534,5)-(534,17)
				return null;
			}
			// (536,4)-(536,80)
			IHLOCValue dataValue = new _HLOCValueInfo(this.high, this.low, this.open, this.close, this._getCartesianPlotView()._stringFormatting());
			// (537,4)-(539,5)
			if (dataValue != null)
			{
				if (property == _XyHlocStockValueEncodingDefinition._valueDefinitionHloc)
				{
					// Returns a fresh copy of the snapshot's four values rather than the snapshot
					// object itself.
					return new _HLOCValueInfo(dataValue.high, dataValue.low, dataValue.open, dataValue.close, this._getCartesianPlotView()._stringFormatting());
				}
				GrapeCity.DataVisualization.Options.DataValueType value = _AnyValueConverter._toDataValueType(new _AnyValueBinding(property)._getValue(dataValue));
				if (value != null)
				{
					return new _DataValueInfo(value, this._getCartesianPlotView()._stringFormatting());
				}
			}
			// (542,4)-(542,16)
			return null;
		}
		/// <summary>
		/// Handles the label token. The label path returns the label of the group's x encoding, but
		/// only when that encoding is an identifier encoding. The y definition path returns the
		/// point's x value. Any other path, another kind of encoding or a null label gives null.
		/// </summary>
		private IValue _getClosestProperty(string property) // (544,3)-(564,4)
		{
			// (545,4)-(547,5)
			if (property == _DataFieldEncodingDefinition._labelDefinitionProperties)
			{
				// (546,5)-(546,129)
				IEncodingDefinition ownerDefinition = this._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
				// (547,5)-(549,6)
				if (ownerDefinition is IIdentifierEncodingDefinition)
				{
					// (548,6)-(548,70)
					string digits = (ownerDefinition as IIdentifierEncodingDefinition)._getLabel();
					// (549,6)-(551,7)
					if (digits != null)
					{
						// (550,7)-(550,71)
						return new _DataValueInfo(digits, this._getCartesianPlotView()._stringFormatting());
					}
				}
				// (552,5)-(552,17)
				return null;
			}
			// (554,4)-(556,5)
			if (property == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				GrapeCity.DataVisualization.Options.DataValueType xValue = this._getXValue();
				// (556,5)-(558,6)
				if (xValue != null)
				{
					// (557,6)-(557,59)
					return new _DataValueInfo(xValue, this._getCartesianPlotView()._stringFormatting());
				}
				// (559,5)-(559,17)
				return null;
			}
			// (561,4)-(561,16)
			return null;
		}
		/// <summary>
		/// Resolves hierarchical category levels, and only when the x encoding is a hierarchical
		/// category encoding. A null index defaults to 0 and must fall within the category field
		/// list; for example, index 1 with three fields picks the second field. The path "label"
		/// returns that field's label, and "value" returns the point's x value whatever the index.
		/// Every other combination returns null.
		/// </summary>
		private IValue _getSeriesProperty(string property, System.Nullable<double> index) // (566,3)-(622,4)
		{
			// (573,4)-(573,58)
			IEncodingDefinition xdefinition = this._getCartesianGroupView()._getCartesianGroupDataModel()._xEncodingDefinition();
			// (574,4)-(585,5)
			if (xdefinition != null)
			{
				// (577,5)-(577,156)
				if (xdefinition is ICartesianHierarchicalCategoryEncodingDefinition)
				{
					// (578,65)-(578,75)
					index = index != null ? index : 0;
					// (579,6)-(579,135)
					System.Collections.Generic.List<IDataFieldDefinition> categoryDataFieldDefinition = (xdefinition as ICartesianHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions;
					// (580,6)-(584,7)
					if (categoryDataFieldDefinition != null)
					{
						// (581,7)-(583,23)
						if (index >= 0 && index < categoryDataFieldDefinition.Count)
						{
							// (582,11)-(582,31)
							if (property == "label")
							{
								// (583,9)-(583,69)
								string digits = categoryDataFieldDefinition.@get(index)._label;
								// (584,7)-(586,8)
								if (digits != null)
								{
									// (585,8)-(585,72)
									return new _DataValueInfo(digits, this._getCartesianPlotView()._stringFormatting());
								}
								// A field without a label gives null here instead of going on to
								// the "value" check.
								return null;
							}
							// (586,9)-(586,29)
							if (property == "value")
							{
								GrapeCity.DataVisualization.Options.DataValueType type = this._getXValue();
								// (588,8)-(590,9)
								if (type != null)
								{
									// (589,9)-(589,67)
									return new _DataValueInfo(type, this._getCartesianPlotView()._stringFormatting());
								}
								// (591,8)-(591,20)
								return null;
							}
						}
					}
				}
			}
			// (598,4)-(598,16)
			return null;
		}
		/// <summary>
		/// Compares the token against the known definition names in order and passes the path to
		/// the helper of the first match. A null token, or one matching no name, returns null.
		/// </summary>
		public override IValue getTokenValue(string token, string path, System.Nullable<double> index) // (600,3)-(620,4)
		{
			if (token == null)
			{
				// (602,5)-(602,17)
				return null;
			}
			// (603,4)-(603,46)
			if (token == _DataFieldEncodingDefinition._xValueDefinitionProperties)
			{
				// (604,5)-(604,35)
				return this._getXValueProperty(path);
			}
			// (605,4)-(605,46)
			if (token == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (606,5)-(606,31)
				return this._getHighProperty(path);
			}
			// (607,4)-(607,55)
			if (token == _XyHlocStockValueEncodingDefinition._valueDefinitionHigh)
			{
				// (608,5)-(608,30)
				return this._getLowProperty(path);
			}
			// (609,4)-(609,56)
			if (token == _XyHlocStockValueEncodingDefinition._valueDefinitionOpen)
			{
				// (610,5)-(610,31)
				return this._getOpenProperty(path);
			}
			// (611,4)-(611,58)
			if (token == _XyHlocStockValueEncodingDefinition._valueDefinitionClose)
			{
				// (612,5)-(612,32)
				return this._getCloseProperty(path);
			}
			// (615,4)-(615,59)
			if (token == _DataFieldEncodingDefinition._labelDefinitionProperties)
			{
				// (616,5)-(616,33)
				return this._getClosestProperty(path);
			}
			// (617,4)-(617,56)
			if (token == _DataFieldEncodingDefinition._yValueDefinitionProperties)
			{
				// (618,5)-(618,36)
				return this._getSeriesProperty(path, index);
			}
			// (613,13)-(613,53)
			if (token == _XyHlocStockValueEncodingDefinition._valueDefinitionValue)
			{
				// (614,5)-(614,32)
				return this._getValueProperty(path);
			}
			// (619,4)-(619,16)
			return null;
		}
	}
}
