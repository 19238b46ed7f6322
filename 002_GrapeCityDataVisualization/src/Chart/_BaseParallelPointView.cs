/*
 * Models one point of a parallel-coordinates series by pairing a category value with a dimension
 * value. The constructor stores both and builds a string formatter. It can also replace a null or
 * NaN value with 0, depending on the plot's showNulls and showNaNs options. Symbol size and shape
 * are resolved through a fixed four-level fallback from the point's own style up to the plot
 * config. Label and tooltip templates are served by proxies that call back into getTokenValue.
 * That method routes each token name to a helper, which reads the first segment of the token path.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Abstract base for parallel point views; the owner must be a parallel series view carrying
	/// the same definition type, and _getLocation returns null here unless a subclass overrides it.
	/// </summary>
	public abstract class _BaseParallelPointView<TDefinition, TOwnerView, TStyleBuilder> : _BasePointView<TDefinition, TOwnerView, IParallelPointData, TStyleBuilder>, IParallelPointView, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IParallelPointModel, IWithSeriesStyle where TDefinition : class, IPlotDefinition where TOwnerView : class, IParallelSeriesView, IWithDefinition<TDefinition> where TStyleBuilder : class, IPointStyleBuilder
	{
		/// <summary>
		/// Category this point belongs to; it feeds the identity hash, the dimension property and
		/// the header and category tokens.
		/// </summary>
		private readonly IParallelCategoryValueModel _categoryValue;
		/// <summary>
		/// Never null after construction, and may have been set to 0 by the constructor's null or
		/// NaN handling.
		/// </summary>
		private readonly IDimensionValue _value;
		/// <summary>
		/// One formatter per point, passed to every token proxy and every _DataValueInfo this class
		/// creates.
		/// </summary>
		private readonly IStringFormatting _stringFormating;

		public _BaseParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
			:base(seriesView, pointDataModel)
		{
			this._categoryValue = categoryValue;
			this._stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._getPlotDefinition()._pluginCollection);
			// Without a data model an empty _DimensionValue is used, so later reads of _value need
			// no null check.
			this._value = ((((pointDataModel) != null) ? ((IParallelPointData)(pointDataModel))._getValue() : ((IDimensionValue)(new _DimensionValue(((GrapeCity.DataVisualization.Options.DataValueType)(null)), null, null)))));
			GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption = seriesView._getParallelPlotView()._getPlotDefinition()._plotConfigOption;
			GrapeCity.DataVisualization.Options.ShowNulls showNulls = plotConfigOption.showNulls;
			GrapeCity.DataVisualization.Options.ShowNulls showNaNs = plotConfigOption.showNaNs;
			// && binds tighter than ||, so this reads (showNulls is Zeros and the value is
			// missing) or (showNaNs is Zeros and the value is NaN). A null value with
			// showNulls=Zeros becomes 0, while a NaN value with only showNulls=Zeros is left as
			// NaN.
			if ((((int)(showNulls)) == ((int)(GrapeCity.DataVisualization.Options.ShowNulls.Zeros))) && (!(((IDimensionValue)(this._value))._value().HasValue)) || (((int)(showNaNs)) == ((int)(GrapeCity.DataVisualization.Options.ShowNulls.Zeros))) && (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(((IDimensionValue)(this._value))._value())))
			{
				((IDimensionValue)(this._value))._updatevalue(((double?)(0)));
			}
		}

		public IParallelSeriesView _getParallelSeriesView()
		{
			// The cast cannot fail because TOwnerView is constrained to IParallelSeriesView.
			return ((IParallelSeriesView)(this._owner));
		}

		protected bool _getSwapAxes()
		{
			return this._getParallelSeriesView()._getParallelPlotView()._getPlotDefinition()._plotConfigOption.swapAxes;
		}

		/// <summary>
		/// Checks, in order, the point's internal style, the internal series style, the series
		/// style option and the plot config style, and returns the first symbolSize that is set. If
		/// none is set the result is 7.5.
		/// </summary>
		public override double _getStyleSymbolSize()
		{
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption dataPointStyle_241 = this._internalStyle();
				if (((dataPointStyle_241) != null) && ((dataPointStyle_241).symbolSize != null))
				{
					return ((dataPointStyle_241).symbolSize!).Value;
				}
			}
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption seriesDataPointStyle_241 = this._getInternalSeriesStyleOption();
				if (((seriesDataPointStyle_241) != null) && ((seriesDataPointStyle_241).symbolSize != null))
				{
					return ((seriesDataPointStyle_241).symbolSize!).Value;
				}
			}
			{
				GrapeCity.DataVisualization.Options.ISeriesStyleOption seriesStyleOption_241 = this._getSeriesStyleOption();
				if (((seriesStyleOption_241) != null) && ((seriesStyleOption_241).symbolSize != null))
				{
					return ((seriesStyleOption_241).symbolSize!).Value;
				}
			}
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption plotConfigDataPointStyle = this._getPlotDefinition()._plotConfigOption.style;
				if (((plotConfigDataPointStyle) != null) && ((plotConfigDataPointStyle).symbolSize != null))
				{
					return ((plotConfigDataPointStyle).symbolSize!).Value;
				}
			}
			return 7.5;
		}

		/// <summary>
		/// Uses the same lookup order as _getStyleSymbolSize, but an empty string counts as unset,
		/// so "" at the point level falls through to the series. If no level sets a shape the
		/// result is null.
		/// </summary>
		public override string _getStyleSymbolShape()
		{
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption dataPointStyle_242 = this._internalStyle();
				if (((dataPointStyle_242) != null) && ((dataPointStyle_242).symbolShape != null) && ((dataPointStyle_242).symbolShape != ""))
				{
					return ((dataPointStyle_242).symbolShape!);
				}
			}
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption seriesDataPointStyle_242 = this._getInternalSeriesStyleOption();
				if (((seriesDataPointStyle_242) != null) && ((seriesDataPointStyle_242).symbolShape != null) && ((seriesDataPointStyle_242).symbolShape != ""))
				{
					return ((seriesDataPointStyle_242).symbolShape!);
				}
			}
			{
				GrapeCity.DataVisualization.Options.ISeriesStyleOption seriesStyleOption_242 = this._getSeriesStyleOption();
				if (((seriesStyleOption_242) != null) && ((seriesStyleOption_242).symbolShape != null) && ((seriesStyleOption_242).symbolShape != ""))
				{
					return ((seriesStyleOption_242).symbolShape!);
				}
			}
			{
				GrapeCity.DataVisualization.Options.IDataPointStyleOption plotConfigDataPointStyle = this._getPlotDefinition()._plotConfigOption.style;
				if (((plotConfigDataPointStyle) != null) && ((plotConfigDataPointStyle).symbolShape != null) && ((plotConfigDataPointStyle).symbolShape != ""))
				{
					return ((plotConfigDataPointStyle).symbolShape!);
				}
			}
			return null;
		}

		/// <summary>
		/// Starts from the base model and then merges in the series style option, so series-level
		/// settings reach the point's style model.
		/// </summary>
		protected override _DataPointStyleOptionModel _createStyleModel()
		{
			_DataPointStyleOptionModel baseModels = base._createStyleModel();
			_DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(baseModels, this._getSeriesStyleOption());
			return baseModels;
		}

		/// <summary>
		/// Data labels format text through the text option's format, while tooltips use this point
		/// itself as the text-format proxy.
		/// </summary>
		protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			_PointViewTokenProxy tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormating, this);
			_PointViewTextFormatProxy textFormatProxy = new _PointViewTextFormatProxy(_getTextOption().format, this);
			return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
		}

		protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
		{
			return new _TemplateProxyAgent(new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormating, this), this, this);
		}

		/// <summary>
		/// When the series and the point both have a style, neither object is modified: a fresh
		/// option gets the series style merged first and the point style merged second. Otherwise
		/// whichever one is non-null is returned as is, or null if both are null.
		/// </summary>
		protected override GrapeCity.DataVisualization.Options.IDataPointStyleOption _buildDataPointStyleOption()
		{
			GrapeCity.DataVisualization.Options.IDataPointStyleOption fromParallelSeriesStyle = this._getParallelSeriesView()._getDataPointStyleOption();
			GrapeCity.DataVisualization.Options.IDataPointStyleOption internalDataPointStyle = this._internalStyle();
			if (((fromParallelSeriesStyle) != null) && ((internalDataPointStyle) != null))
			{
				GrapeCity.DataVisualization.Options._DataPointStyleOption newStyleOption = new GrapeCity.DataVisualization.Options._DataPointStyleOption(null, null);
				_DataPointStyleOptionExtension._mergeDataPointStyleOption(newStyleOption, fromParallelSeriesStyle);
				_DataPointStyleOptionExtension._mergeDataPointStyleOption(newStyleOption, internalDataPointStyle);
				return newStyleOption;
			}
			else
			{
				if (((fromParallelSeriesStyle) != null))
				{
					return fromParallelSeriesStyle;
				}
				if (((internalDataPointStyle) != null))
				{
					return internalDataPointStyle;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Builds the key from the category value, the detail key, the value encoding identifier
		/// and, for an aggregate encoding with an aggregate set, the aggregate's name. It prefixes
		/// a constant and hashes the result. The casts route each concatenation through
		/// DataValueType's + operator. This throws AssertError when no value encoding matches the
		/// category.
		/// </summary>
		protected override string _createIdentityContent()
		{
			string result = "";
			result = ((GrapeCity.DataVisualization.Options.DataValueType)(result)) + this._categoryValue._getValue();
			result = ((GrapeCity.DataVisualization.Options.DataValueType)(result)) + this._getDetailValue2();
			IValueEncodingDefinition definition = this._findValueEncodingDefinition();
			result += definition._getIdentifier();
			if ((definition as IAggregateValueEncodingDefinition) != null)
			{
				GrapeCity.DataVisualization.Options.Aggregate? aggregate = ((definition as IAggregateValueEncodingDefinition)!)._aggregate;
				if (((aggregate) != null))
				{
					result += _EnumUtility._toStringFromAggregate(aggregate!.Value);
				}
			}
			return _Utility._hashCode("@grapecity/activeviewer-chart(component)#" + result);
		}

		/// <summary>
		/// Detail key from the owner's detail value, or null when the owner has none.
		/// </summary>
		private GrapeCity.DataVisualization.Options.DataValueType _getDetailValue2()
		{
			{
				IDetailValue detailValue = this._owner._getDetailValue();
				if (((detailValue) != null))
				{
					return detailValue._key();
				}
			}
			return null;
		}

		private IValueEncodingDefinition _findValueEncodingDefinition()
		{
			// Matches this point's category against the parallel value encoding definitions; a
			// point without a matching definition is treated as an internal error.
			IValueEncodingDefinition candidate = _ParallelPlotUtility._findValueEncodingDefinition(this._getParallelSeriesView()._getParallelPlotView()._getParallelPlotDefinition()._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions, this._getCategoryValue());
			{
				if (!((candidate != null)))
				{
					throw new AssertError(ErrorCode.Unknown);
				}
				return candidate;
			}
		}

		public override IPlotView _getPlotView()
		{
			return this._owner._getParallelPlotView();
		}

		public override IViewModel parent
		{
			get
			{
				return this._getParallelSeriesView();
			}
		}

		public GrapeCity.DataVisualization.Options.DataValueType dimension
		{
			get
			{
				return this._getCategoryValue()._getValue();
			}
		}

		/// <summary>
		/// Returns the value after the constructor's zero substitution, not necessarily what the
		/// data model first held.
		/// </summary>
		public double? value
		{
			get
			{
				return this._value._value();
			}
		}

		public GrapeCity.DataVisualization.Options.DataValueType detail
		{
			get
			{
				return this._getDetailValue2();
			}
		}

		/// <summary>
		/// Only "header", "value" and "header-name" are recognised. "header-name" yields the
		/// aggregate's name only when the encoding is an aggregate encoding with an aggregate set.
		/// Every other case returns null.
		/// </summary>
		private IValue _getDimensionTokenValue(string fieldName)
		{
			if (fieldName == "header")
			{
				string label = this._getCategoryValue()._getValueDataFieldDefinition()._label;
				if (((label) != null))
				{
					return new _DataValueInfo(((GrapeCity.DataVisualization.Options.DataValueType)(label)), this._stringFormating);
				}
				return null;
			}
			else
			{
				if (fieldName == "value")
				{
					// Reads rawValue from the dimension value rather than the numeric value
					// property.
					GrapeCity.DataVisualization.Options.DataValueType result = this._getValue().rawValue;
					if ((result) != (null))
					{
						return new _DataValueInfo(result, this._stringFormating);
					}
					return null;
				}
				else
				{
					if (fieldName == "header-name")
					{
						IValueEncodingDefinition definition = this._findValueEncodingDefinition();
						if ((definition as IAggregateValueEncodingDefinition) != null)
						{
							GrapeCity.DataVisualization.Options.Aggregate? aggregate = ((definition as IAggregateValueEncodingDefinition)!)._aggregate;
							if (((aggregate) != null))
							{
								return new _DataValueInfo(((GrapeCity.DataVisualization.Options.DataValueType)(_EnumUtility._toStringFromAggregate(aggregate!.Value))), this._stringFormating);
							}
						}
					}
				}
			}
			return null;
		}

		private IValue _getCategoryTokenValue(string fieldName)
		{
			{
				// Both category tokens need a category encoding on the plot definition; without
				// one every category field resolves to null.
				ISingleFieldCategoryEncodingDefinition categoryEncodingDefinition = this._owner._getParallelPlotView()._getParallelPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
				if (((categoryEncodingDefinition) != null))
				{
					ISingleFieldCategoryEncodingDefinition definition = categoryEncodingDefinition;
					if (fieldName == "category-header")
					{
						string categoryHeader = definition._dataFieldDefinition._label;
						if (((categoryHeader) != null))
						{
							return new _DataValueInfo(((GrapeCity.DataVisualization.Options.DataValueType)(categoryHeader)), this._stringFormating);
						}
						return null;
					}
					else
					{
						if (fieldName == "category-value")
						{
							IParallelCategoryValueModel categoryValue = this._getCategoryValue();
							if (((categoryValue) != null))
							{
								return new _DataValueInfo(categoryValue._getValue(), this._stringFormating);
							}
							return null;
						}
					}
				}
			}
			return null;
		}

		private IValue _getDetailTokenValue(string fieldName)
		{
			{
				// Detail tokens read the detail value from the series data model, whereas
				// _getDetailValue2 reads it from the owner view.
				IDetailValue detailValue = this._owner._getParallelSeriesDataModel()._getDetailValue();
				if (((detailValue) != null))
				{
					// A detail value without a definition has no header to report, so both detail
					// fields return null in that case.
					if (((detailValue._definition()) != null))
					{
						if (fieldName == "detail-header")
						{
							string detailHeader = detailValue._definition()._dataFieldDefinition._label;
							if (((detailHeader) != null))
							{
								return new _DataValueInfo(((GrapeCity.DataVisualization.Options.DataValueType)(detailHeader)), this._stringFormating);
							}
							return null;
						}
						else
						{
							if (fieldName == "detail-value")
							{
								GrapeCity.DataVisualization.Options.DataValueType detailKey = detailValue._key();
								if ((detailKey) != (null))
								{
									return new _DataValueInfo(detailKey, this._stringFormating);
								}
								return null;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns null for a null token or any unknown token name.
		/// </summary>
		public IValue getTokenValue(string token, string path, double? index)
		{
			if ((token == null))
			{
				return null;
			}
			// Dimension, category and detail helpers receive only the text before the first '.',
			// so the path "value.raw" is looked up as "value". The color, shape and size helpers
			// receive the full path.
			string field = ((path.split(".").@get(0))!);
			if (token == "dimension")
			{
				return this._getDimensionTokenValue(field);
			}
			else
			{
				if (token == "color")
				{
					return _PointViewTokenProxyUtility._getColorFieldProperty(this, this._stringFormating, path);
				}
				else
				{
					if (token == "shape")
					{
						return _PointViewTokenProxyUtility._getShapeFieldProperty(this, this._stringFormating, path);
					}
					else
					{
						if (token == "size")
						{
							return _PointViewTokenProxyUtility._getSizeFieldProperty(this, this._stringFormating, path);
						}
						else
						{
							if (token == "category")
							{
								return this._getCategoryTokenValue(field);
							}
							else
							{
								if (token == "detail")
								{
									return this._getDetailTokenValue(field);
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returning null supplies no default format, so formatting depends on the template's own
		/// format.
		/// </summary>
		public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
		{
			return null;
		}

		public string _getDefaultFormatType()
		{
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return this._stringFormating;
		}

		public object getIdentifierValue(string identifier)
		{
			return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
		}

		/// <summary>
		/// Asking for "I20190805" returns this view itself; any other name goes to the base
		/// implementation.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == "I20190805")
			{
				return this;
			}
			return base.queryInterface(name);
		}

		public virtual IPoint _getLocation()
		{
			return null;
		}

		public IParallelCategoryValueModel _getCategoryValue()
		{
			return this._categoryValue;
		}

		public IDimensionValue _getValue()
		{
			return this._value;
		}

		/// <summary>
		/// Series-level style accessors delegate to the owner view, so all points of one series
		/// share the same series style.
		/// </summary>
		public GrapeCity.DataVisualization.Options.ISeriesStyleOption _getSeriesStyleOption()
		{
			return this._owner._getSeriesStyleOption();
		}

		public GrapeCity.DataVisualization.Options.IDataPointStyleOption _getInternalSeriesStyleOption()
		{
			return this._owner._getInternalSeriesStyleOption();
		}

		public IColor _getSeriesColor()
		{
			return this._owner._getSeriesColor();
		}
	}
}
