/*
 * A point in a parallel-series chart, holding the category value it sits on and the dimension
 * value read from its data. Symbol size and shape are looked up through four style levels in turn:
 * the point, its series, the series' style options, and the plot config. Data-label and tooltip
 * templates are served by proxies that call back into this view for tokens, identifiers and text
 * formats. All of those share one string formatting built in the constructor. Token lookups answer
 * the "dimension", "category" and "detail" tokens here and hand the color, shape and size field
 * tokens to shared helpers.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseParallelPointView<TOwnerView, TPointDataModel> : _BasePointView<TOwnerView, TPointDataModel>, IParallelPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IParallelPointModel, IPointModel, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy
    where TOwnerView : IParallelSeriesView
    where TPointDataModel : IParallelPointData
  {
    /// <summary>
    /// A null pointDataModel leaves the dimension value null instead of reading it from the data.
    /// </summary>
    public _BaseParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, TPointDataModel pointDataModel, IPointStyleBuilder pointStyleBuilder)
      : base(seriesView, pointDataModel, pointStyleBuilder)
    {
      this._categoryValue = categoryValue;
      this._dimensionValue = pointDataModel != null ? pointDataModel._getValue() : null;
      // Built once from the definition's plugin collection and reused by every proxy and token
      // value this view creates, so formatting is the same for labels and tooltips.
      this._stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._getDefinition()._pluginCollection);
    }

    protected bool _getSwapAxes()
    {
      // Read from the parallel plot's definition, not from this point's definition, so every point
      // of the plot sees the same setting.
      var swapAxes = this._getParallelSeriesView()._getParallelPlotView()._getDefinition()._plotConfigOption.swapAxes;
      return swapAxes;
    }

    public IParallelSeriesView _getParallelSeriesView()
    {
      // The cast holds for any non-null owner because TOwnerView is constrained to
      // IParallelSeriesView.
      return (IParallelSeriesView)this._owner;
    }

    /// <summary>
    /// Returns the first symbolSize set, checking the point's own style, then the series style,
    /// then the series style options, then the plot config style. For example, with no point value
    /// and a series symbolSize of 12, the result is 12. If no level sets it, 29 is returned.
    /// </summary>
    public override double _getStyleSymbolSize()
    {
      var styleOption = this._internalStyle();
      if (null != styleOption)
      {
        if (styleOption.symbolSize.HasValue)
        {
          return styleOption.symbolSize.Value;
        }
      }

      styleOption = this._owner._internalStyle();
      if (null != styleOption)
      {
        if (styleOption.symbolSize.HasValue)
        {
          return styleOption.symbolSize.Value;
        }
      }

      styleOption = this._owner._getSeriesStyleFromSeriesStyleOptions();
      if (null != styleOption)
      {
        if (styleOption.symbolSize.HasValue)
        {
          return styleOption.symbolSize.Value;
        }
      }

      styleOption = this._getDefinition()._plotConfigOption.style;
      if (null != styleOption)
      {
        if (styleOption.symbolSize.HasValue)
        {
          return styleOption.symbolSize.Value;
        }
      }

      return 29;
    }

    /// <summary>
    /// Same four-level order as the symbol size lookup, but a level counts only when its
    /// symbolShape is neither null nor empty. With no shape at any level the result is null, so
    /// callers must handle a missing shape.
    /// </summary>
    public override string _getStyleSymbolShape()
    {
      var styleOption = this._internalStyle();
      if (null != styleOption)
      {
        if (null != styleOption.symbolShape)
        {
          if ("" != styleOption.symbolShape)
          {
            return styleOption.symbolShape;
          }
        }
      }

      styleOption = this._owner._internalStyle();
      if (null != styleOption)
      {
        if (null != styleOption.symbolShape)
        {
          if ("" != styleOption.symbolShape)
          {
            return styleOption.symbolShape;
          }
        }
      }

      styleOption = this._owner._getSeriesStyleFromSeriesStyleOptions();
      if (null != styleOption)
      {
        if (null != styleOption.symbolShape)
        {
          if ("" != styleOption.symbolShape)
          {
            return styleOption.symbolShape;
          }
        }
      }

      styleOption = this._getDefinition()._plotConfigOption.style;
      if (null != styleOption)
      {
        if (null != styleOption.symbolShape)
        {
          if ("" != styleOption.symbolShape)
          {
            return styleOption.symbolShape;
          }
        }
      }

      return null;
    }

    protected override _DataPointStyleOptionModel _createStyleModel()
    {
      var model = base._createStyleModel();

      // Folds the series style taken from the series style options into the model the base class
      // built, so the point model carries series-level settings too.
      _DataPointStyleOptionExtension._mergeToInternalDataPointStyleOption(model, this._owner._getSeriesStyleFromSeriesStyleOptions());

      return model;
    }

    protected override ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
    {
      // The data-label proxy takes its text format from the text option's format, while the
      // tooltip proxy below uses this view itself as the text format proxy.
      var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormatting, this);
      var textFormatProxy = new _PointViewTextFormatProxy(this._getTextOption().format, this);
      return new _TemplateProxyAgent(tokenProxy, this, textFormatProxy);
    }

    protected override ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
    {
      var tokenProxy = new _PointViewTokenProxy(this, contentEncodingDefinitions, this._stringFormatting, this);
      return new _TemplateProxyAgent(tokenProxy, this, this);
    }

    /// <summary>
    /// Returns null only when both the series data point style and the point's internal style are
    /// null. Otherwise it starts from an empty style and merges the series style first and the
    /// point style second, so point values are applied last.
    /// </summary>
    protected override GrapeCity.DataVisualization.Options.IDataPointStyleOption _buildDataPointStyleOption()
    {
      var parallel1 = this._getParallelSeriesView()._getDataPointStyleOption();
      var view1 = this._internalStyle();
      if (null == parallel1)
      {
        if (null == view1)
        {
          return null;
        }
      }

      var style = new GrapeCity.DataVisualization.Options._DataPointStyleOption(null, null);
      _DataPointStyleOptionExtension._mergeDataPointStyleOption(style, parallel1);
      _DataPointStyleOptionExtension._mergeDataPointStyleOption(style, view1);
      return style;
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

    private readonly IParallelCategoryValueModel _categoryValue;

    private readonly IDimensionValue _dimensionValue;

    public IParallelCategoryValueModel _getCategoryValue()
    {
      return this._categoryValue;
    }

    public IDimensionValue _getValue()
    {
      return this._dimensionValue;
    }

    /// <summary>
    /// The category value this point belongs to, as given to the constructor.
    /// </summary>
    public GrapeCity.DataVisualization.Options.DataValueType dimension
    {
      get
      {
        return this._getCategoryValue()._getValue();
      }
    }

    /// <summary>
    /// The numeric value of the dimension value captured in the constructor.
    /// </summary>
    public double? value
    {
      get
      {
        return this._dimensionValue._value();
      }
    }

    public GrapeCity.DataVisualization.Options.DataValueType detail
    {
      get
      {
        // Taken from the owning series; null when the series has no detail value.
        var detailDefinition = this._owner._getDetailValue();
        if (null != detailDefinition)
        {
          return detailDefinition._key();
        }

        return null;
      }
    }

    /// <summary>
    /// The argument is the first path segment. "FormattedValue" gives the label of the category's
    /// value field, "Value" gives the point's raw value, and "$aggregated" gives the aggregate
    /// name. Any other segment, or a category with no value field definition, yields null.
    /// </summary>
    private IValue _getDimensionTokenValue(string a)
    {
      var dataFieldDefinition = this._getCategoryValue()._getValueDataFieldDefinition();
      if (null == dataFieldDefinition)
      {
        return null;
      }

      if ("FormattedValue" == a)
      {
        {
          var labelText = dataFieldDefinition._label;
          if (null != labelText)
          {
            return new _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)labelText, this._stringFormatting);
          }

          return null;
        }
      }

      if ("Value" == a)
      {
        {
          var rawValue = this._getValue().rawValue;
          if (rawValue != (GrapeCity.DataVisualization.Options.DataValueType)null)
          {
            return new _DataValueInfo(rawValue, this._stringFormatting);
          }

          return null;
        }
      }

      if ("$aggregated" == a)
      {
        TOwnerView owner = this._owner;
        IValueEncodingDefinition valueDefinition = owner._getParallelSeriesDataModel()._getValueDefinition();
        // The aggregate name is produced only when the series' value encoding is an aggregate
        // encoding with an aggregate set. Otherwise control falls through to the final null.
        if (valueDefinition is IAggregateValueEncodingDefinition)
        {
          var aggregate = ((IAggregateValueEncodingDefinition)valueDefinition)._aggregate;
          if (aggregate.HasValue)
          {
            return new _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)_EnumUtility._toStringFromAggregate(aggregate.Value), this._stringFormatting);
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Uses the plot-wide category encoding. "FormattedValue" returns that field's label, and
    /// "Value" returns this point's category value. With no category encoding, or for any other
    /// segment, the result is null.
    /// </summary>
    private IValue _getCategoryTokenValue(string a)
    {
      var categoryDefinition = this._owner._getParallelPlotView()._getParallelPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
      if (null != categoryDefinition)
      {
        {
          var categoryEncodingDefinition = categoryDefinition;
          if ("FormattedValue" == a)
          {
            {
              var labelText = categoryEncodingDefinition._dataFieldDefinition._label;
              if (null != labelText)
              {
                return new _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)labelText, this._stringFormatting);
              }

              return null;
            }
          }

          if ("Value" == a)
          {
            {
              var value = this._getCategoryValue();
              if (null != value)
              {
                return new _DataValueInfo(value._getValue(), this._stringFormatting);
              }

              return null;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Uses the series' detail value, and both it and its definition must be non-null.
    /// "FormattedValue" returns the detail field's label, and "Value" returns the detail key, with
    /// a null key yielding null.
    /// </summary>
    private IValue _getDetailTokenValue(string a)
    {
      var detailDefinition = this._owner._getParallelSeriesDataModel()._getDetailValue();
      if (null != detailDefinition)
      {
        if (null != detailDefinition._definition())
        {
          if ("FormattedValue" == a)
          {
            {
              var labelText = detailDefinition._definition()._dataFieldDefinition._label;
              if (null != labelText)
              {
                return new _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)labelText, this._stringFormatting);
              }

              return null;
            }
          }

          if ("Value" == a)
          {
            {
              var value = detailDefinition._key();
              if (value != (GrapeCity.DataVisualization.Options.DataValueType)null)
              {
                return new _DataValueInfo(value, this._stringFormatting);
              }

              return null;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// The token picks the handler. Dimension, category and detail handlers get only the first
    /// comma-separated segment of path, so "Value,x" becomes "Value". The color, shape and size
    /// field helpers get the whole path. A null or unrecognised token returns null.
    /// </summary>
    public IValue getTokenValue(string token, string path, double? index)
    {
      if (null == token)
      {
        return null;
      }

      var array = ArrayExtension.get<string>(StringExtension.split(path, ","), 0);
      if ("dimension" == token)
      {
        return this._getDimensionTokenValue(array);
      }

      if ("colorfield" == token)
      {
        return _PointViewTokenProxyUtility._getColorFieldProperty(this, this._stringFormatting, path);
      }

      if ("shapefield" == token)
      {
        return _PointViewTokenProxyUtility._getShapeFieldProperty(this, this._stringFormatting, path);
      }

      if ("sizefield" == token)
      {
        return _PointViewTokenProxyUtility._getSizeFieldProperty(this, this._stringFormatting, path);
      }

      if ("category" == token)
      {
        return this._getCategoryTokenValue(array);
      }

      if ("detail" == token)
      {
        return this._getDetailTokenValue(array);
      }

      return null;
    }
    /// <summary>
    /// This view supplies no default format for any expression, so formatting falls back to the
    /// text format or the string formatting.
    /// </summary>
    public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
    {
      return null;
    }

    public string _getDefaultFormatType()
    {
      return null;
    }


    /// <summary>
    /// Returns the same formatting instance that the token proxies and value infos from this view
    /// use.
    /// </summary>
    public IStringFormatting _getStringFormatting()
    {
      return this._stringFormatting;
    }

    public object getIdentifierValue(string identifier)
    {
      // Identifier lookups are handed to the shared point-view utility with this view as the
      // source.
      return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
    }
    /// <summary>
    /// Answers the "_BaseParallelPointView" name with this instance and passes every other name to
    /// the base class.
    /// </summary>
    public override IQueryInterface queryInterface(string name)
    {
      if ("_BaseParallelPointView" == name)
      {
        return this;
      }

      return base.queryInterface(name);
    }
    private readonly IStringFormatting _stringFormatting;

    /// <summary>
    /// Returns no location at this level; being virtual, derived point views can override it to
    /// supply one.
    /// </summary>
    public virtual IPoint _getLocation()
    {
      return null;
    }


  }
}
