/*
 * Static helpers for chart legends: merging legend layout options, testing and mapping legend
 * types, finding the one color or style that a legend symbol can take from the data points or
 * series behind it, and syncing each legend item's selected flag with its related models. The
 * "related" getters share one pattern: walk the points behind the symbol's legend item, keep the
 * first value, and return null as soon as a later value differs, so a symbol takes on only a look
 * that all its points agree on. The private equality helpers back that pattern by comparing style
 * options field by field through shared comparers. _getQuadrangleStyle layers selection styles
 * over the data-point style, and _updateLegendItemSelectedState writes back into the plot area's
 * legend items.
 */
namespace GrapeCity.DataVisualization.Chart
{
  using System;
  using GrapeCity.DataVisualization.Options;
  using GrapeCity.DataVisualization.TypeScript;

  public class _LegendUtility
  {
    /// <summary>
    /// Later entries win: each non-null left, top and group field of a later option overwrites the
    /// value already in the result, so _mergeOptions(defaults, user) lets user settings override.
    /// Null entries are skipped, and an empty list yields just the built-in defaults. No other
    /// field of ILegendsOption is copied into the result.
    /// </summary>
    public static ILegendsOption _mergeOptions(params ILegendsOption[] list)
    {
      // Defaults that stay in place unless some entry sets the field: zero padding on all four
      // sides, left and top group alignment, vertical group orientation.
      var result = new _LegendOption();
      result.groupPadding = _PaddingUtility._buildPadding(0, 0, 0, 0);
      result.groupHAlign = HAlign.Left;
      result.groupVAlign = VAlign.Top;
      result.groupOrientation = Orientation.Vertical;
      for (var i = 0; i < list.Length; i++)
      {
        var legend = list[i];
        if (legend != null)
        {
          if (legend.left != null)
          {
            result.left = legend.left;
          }
          if (legend.top != null)
          {
            result.top = legend.top;
          }
          if (legend.groupHAlign != null)
          {
            result.groupHAlign = legend.groupHAlign;
          }
          if (legend.groupVAlign != null)
          {
            result.groupVAlign = legend.groupVAlign;
          }
          if (legend.groupOrientation != null)
          {
            result.groupOrientation = legend.groupOrientation;
          }
          if (legend.groupPadding != null)
          {
            result.groupPadding = legend.groupPadding;
          }
        }
      }
      return result;


    }


    /// <summary>
    /// A single legend checks its one definition, a merged legend matches if any of its definitions
    /// has the type, and a combined legend recurses into its child legends, so nesting of any depth
    /// is searched. A null type or any other model kind gives false.
    /// </summary>
    public static bool _isType(ILegendDataModel legend, LegendType? legendType)
    {
      if ((legendType == null))
      {
        return false;
      }
      if (legend is ISingleLegendDataModel)
      {
        return ((ISingleLegendDataModel)(legend))._getDefinition()._legendType == legendType;
      }
      if (legend is IMergedLegendDataModel)
      {
        return ((IMergedLegendDataModel)(legend))._definitions.some(x => x._legendType == legendType);
      }
      if (legend is ICombinedLegendDataModel)
      {
        return ((ICombinedLegendDataModel)(legend))._legends.some(x => _isType(x, legendType));
      }
      return false;
    }

    /// <summary>
    /// Maps the public LegendType to the internal _LegendKind, renaming some cases (Color to
    /// PlotColor, Shape to PlotShape, Overlay to OverlayColor, Size to PlotSize). Any value not
    /// listed throws RuntimeError with Invalid_partition_type.
    /// </summary>
    public static _LegendKind _typeToKind(LegendType legendType)
    {
      if (legendType == LegendType.BackgroundColor)
      {
        return _LegendKind.BackgroundColor;
      }
      if (legendType == LegendType.Color)
      {
        return _LegendKind.PlotColor;
      }
      if (legendType == LegendType.Shape)
      {
        return _LegendKind.PlotShape;
      }
      if (legendType == LegendType.Overlay)
      {
        return _LegendKind.OverlayColor;
      }
      if (legendType == LegendType.Lightness)
      {
        return _LegendKind.Lightness;
      }
      if (legendType == LegendType.Size)
      {
        return _LegendKind.PlotSize;
      }
      throw new RuntimeError(ErrorCode.Invalid_partition_type, new object[] { });
    }

    /// <summary>
    /// Returns the series color shared by every point behind the symbol's legend item. Null results
    /// when the item is not a data-point item, when it has no related points, when any point has no
    /// series model, or when two series colors differ.
    /// </summary>
    public static IColor _getRelatedSeriesViewColor(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      IColor color = null;
      if (item is IDataPointLegendItemDataModel)
      {
        foreach (var itemPoint in ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews())
        {
          var series = _ViewModelUtility._toSeriesModel(itemPoint.parent);
          if (series != null)
          {
            // A null series color leaves color unset, so the next point's color is taken as the
            // first: no color then red yields red, while red then no color yields null, because
            // _IsColorUnEqual treats one null as a mismatch.
            if (color == null)
            {
              color = series.color;
            }
            else if (_IsColorUnEqual(color, series.color))
            {
              return null;
            }
          }
          else
          {
            return null;
          }
        }
      }
      return color;
    }

    /// <summary>
    /// Returns the series style option only when every related point belongs to a series view with
    /// a detail value, all those values share one key, and all series style options are equal;
    /// otherwise null. With no related points the loop never runs and the initial null is returned.
    /// </summary>
    public static ISeriesStyleOption _getRelativedSeriesViewStyle(ILegendSymbolView symbol)
    {
      // The test is made on the itemized legend model, while the cast below is made on the item
      // data itself, so the item data must be an IDataPointLegendItemDataModel whenever this test
      // passes.
      if (symbol._legendItemView()._data._getIItemizedLegendDataModel() is IDataPointItemizedLegendDataModel)
      {
        var relatedPointViews = ((IDataPointLegendItemDataModel)symbol._legendItemView()._data)._getRelatedPointViews();
        ISeriesStyleOption result = null;
        DataValueType key = null;
        bool isFirst = true;
        foreach (var itemPoint in relatedPointViews)
        {
          var series = _ViewUtility._toSeriesView(itemPoint.parent);
          if (series == null)
          {
            return null;
          }
          var seriesValue = series._getDetailValue();
          if (seriesValue == null)
          {
            return null;
          }
          // The first series fixes the reference key and style; every later series is checked
          // against them.
          if (isFirst)
          {
            result = series._getSeriesStyleOption();

            key = seriesValue._key();

            isFirst = false;
          }
          else
          {
            // Two points from series with different keys, or with unequal style options, mean the
            // symbol cannot show one series style.
            if (key != seriesValue._key() ||!_StyleOptionEquals(result, series._getSeriesStyleOption()))
            {
              return null;
            }
          }
        }
        return result;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Same first-value-then-compare scan as _getRelatedSeriesViewColor, but on each point's own
    /// color, so no series lookup is needed and points without a series do not force null. Null
    /// colors follow the same order-dependent rule: a leading null is replaced by the next color.
    /// </summary>
    public static IColor _getRelatedPointViewsColor(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      IColor color = null;
      if (item is IDataPointLegendItemDataModel)
      {
        foreach (var itemPoint in ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews())
        {
          var modelColor = itemPoint._getPointColor();
          if (color == null)
          {
            color = modelColor;
          }
          else if (_IsColorUnEqual(color, modelColor))
          {
            return null;
          }
        }
      }
      return color;
    }

    /// <summary>
    /// Returns the first point's style when every other related point's style equals it under
    /// _DataPointStyleEquals. Non-data-point items, items without related points, and any mismatch
    /// give null. A single point returns its style without any comparison.
    /// </summary>
    public static IDataPointStyleOption _getRelatedPointViewsStyle(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      if (item is IDataPointLegendItemDataModel)
      {
        var itemPoints = ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews();
        if (itemPoints.Count > 0)
        {
          var result = itemPoints.@get(0).style;
          for (var i = 1; i < itemPoints.Count; i++)
          {
            if (!_DataPointStyleEquals(result, itemPoints.@get(i).style))
            {
              return null;
            }
          }
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// Same scan as _getRelatedPointViewsStyle over selectedStyle, using _SelectedStyleEquals so
    /// adorners must also match.
    /// </summary>
    public static ISelectionStyleOption _getRelatedPointViewsSelectedStyle(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      if (item is IDataPointLegendItemDataModel)
      {
        var itemPoints = ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews();
        if (itemPoints.Count > 0)
        {
          var result = itemPoints.@get(0).selectedStyle;
          for (var i = 1; i < itemPoints.Count; i++)
          {
            if (!_SelectedStyleEquals(result, itemPoints.@get(i).selectedStyle))
            {
              return null;
            }
          }
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// Same scan over unselectedStyle; the unselected look is compared with the same rule as the
    /// selected one.
    /// </summary>
    public static ISelectionStyleOption _getRelatedPointViewsUnselectedStyle(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      if (item is IDataPointLegendItemDataModel)
      {
        var itemPoints = ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews();
        if (itemPoints.Count > 0)
        {
          var result = itemPoints.@get(0).unselectedStyle;
          for (var i = 1; i < itemPoints.Count; i++)
          {
            if (!_SelectedStyleEquals(result, itemPoints.@get(i).unselectedStyle))
            {
              return null;
            }
          }
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// Same scan over the text style from each point's text option, compared with the shared text
    /// style comparer.
    /// </summary>
    public static ITextStyleOption _getRelatedPointViewsTextStyle(ILegendSymbolView symbol)
    {
      var item = symbol._legendItemView()._data;
      if (item is IDataPointLegendItemDataModel)
      {
        var itemPoints = ((IDataPointLegendItemDataModel)(item))._getRelatedPointViews();
        if (itemPoints.Count > 0)
        {
          var result = itemPoints.@get(0)._getTextOption().textStyle;
          for (var i = 1; i < itemPoints.Count; i++)
          {
            if (!_TextStyleOptionEqualityComparer._textStyleOptionEqualityComparer._equalsWith(result, itemPoints.@get(i)._getTextOption().textStyle))
            {
              return null;
            }
          }
          return result;
        }
      }
      return null;
    }

    /// <summary>
    /// Builds the quadrangle style for a legend symbol from up to three layers: the data-point
    /// style's quadrangle, then the selected style's quadrangle if a selection exists and the item
    /// is selected, or else the unselected style's quadrangle if a selection exists and the item
    /// has related views. Returns null when none of the three layers exists, otherwise a new option
    /// with the layers merged in that order.
    /// </summary>
    public static IQuadrangleStyleOption _getQuadrangleStyle(
      ILegendSymbolView symbolView,
      bool hasSelection)
    {

      IDataPointStyleOption dataPointStyle;
      {
        dataPointStyle = (symbolView)._getDataPointStyleOption();
      }
      {
        IQuadrangleStyleOption dataPointQuadrangleStyle;
        {
          if (dataPointStyle != null)
          {
            dataPointQuadrangleStyle = dataPointStyle.quadrangleStyle;
          }
          else
          {
            dataPointQuadrangleStyle = null;
          }
        }
        {
          ISelectionStyleOption selectedStyle;
          {
            selectedStyle = (symbolView)._getSelectedStyle();
          }
          {
            ISelectionStyleOption unselectedStyle;
            {
              unselectedStyle = (symbolView)._getUnselectedStyle();
            }
            {
              IQuadrangleStyleOption selectedStyleQuadrangleStyle = null;
              IQuadrangleStyleOption unselectedStyleQuadrangleStyle = null;
              // With no selection, neither selection layer is used and the symbol keeps only its
              // data-point quadrangle style.
              if (hasSelection)
              {
                if (symbolView._legendItemView()._isSelected())
                {
                  if (selectedStyle != null)
                  {
                    selectedStyleQuadrangleStyle = selectedStyle.quadrangleStyle;
                  }
                }
                else if (symbolView._legendItemView()._getRelatedViewCount() > 0)
                {
                  // An unselected item with no related views gets no unselected layer.
                  if (unselectedStyle != null)
                  {
                    unselectedStyleQuadrangleStyle = unselectedStyle.quadrangleStyle;
                  }
                }
              }
              // At most one of the two selection layers can be set, so the result is the base
              // layer plus either the selected or the unselected layer.
              if ((dataPointQuadrangleStyle == null) && (selectedStyleQuadrangleStyle == null) && (unselectedStyleQuadrangleStyle == null))
              {
                return null;
              }
              var result = new _QuadrangleStyleOption();
              _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, dataPointQuadrangleStyle);
              _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, selectedStyleQuadrangleStyle);
              _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(result, unselectedStyleQuadrangleStyle);
              return result;
            }
          }
        }
      }

    }

    /// <summary>
    /// Equal when all data-point style fields match and the adorners compare equal with the !=
    /// operator. Both arguments must be non-null, because their fields are read directly.
    /// </summary>
    private static bool _SelectedStyleEquals(
      ISelectionStyleOption a,
      ISelectionStyleOption b)
    {
      if (!_DataPointStyleEquals(a, b))
      {
        return false;
      }

      if (a.adorners != b.adorners)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Compares thirteen fields one after another (opacities, fill and stroke colors, stroke width
    /// and dash array, quadrangle, symbol, line, background and alt styles) and stops at the first
    /// mismatch. Both arguments must be non-null, because their fields are read directly.
    /// </summary>
    private static bool _DataPointStyleEquals(
      IDataPointStyleOption a,
      IDataPointStyleOption b)
    {
      if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.fillOpacity, b.fillOpacity))
      {
        return false;
      }

      if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.strokeOpacity, b.strokeOpacity))
      {
        return false;
      }

      if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill, b.fill))
      {
        return false;
      }

      if (!_StyleOptionExtension._isStyleOptionEquals(a.backgroundStyle, b.backgroundStyle))
      {
        return false;
      }

      if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke))
      {
        return false;
      }

      if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.strokeWidth, b.strokeWidth))
      {
        return false;
      }

      if (!_QuadrangleStyleOptionEqualityComparer._quadrangleOptionEqualityComparer._equalsWith(a.quadrangleStyle, b.quadrangleStyle))
      {
        return false;
      }

      if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.strokeDasharray, b.strokeDasharray))
      {
        return false;
      }

      if (!_StyleOptionExtension._isStyleOptionEquals(a.symbolStyle, b.symbolStyle))
      {
        return false;
      }

      if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.symbolShape, b.symbolShape))
      {
        return false;
      }

      if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.symbolSize, b.symbolSize))
      {
        return false;
      }

      if (!_StyleOptionExtension._isStyleOptionEquals(a.lineStyle, b.lineStyle))
      {
        return false;
      }

      if (!_StyleOptionExtension._isStyleOptionEquals(a.altStyle, b.altStyle))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Two nulls are equal and exactly one null is unequal; otherwise fourteen series style fields
    /// are compared in turn, some with != and some through the shared comparers, and the first
    /// mismatch returns false.
    /// </summary>
    private static bool _StyleOptionEquals(
      ISeriesStyleOption a,
      ISeriesStyleOption b)
    {
      if ((a == null) && (b == null))
      {
        return true;
      }

      if ((a != null) && (b != null))
      {
        if ((a.symbols != b.symbols) && ((a.symbols != null) || (b.symbols != null)))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if ((a.fillOpacity != b.fillOpacity) && ((a.fillOpacity != null) || (b.fillOpacity != null)))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill, b.fill))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_StyleOptionExtension._isStyleOptionEquals(a.backgroundStyle, b.backgroundStyle))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if ((a.strokeDasharray != b.strokeDasharray) && ((a.strokeDasharray != null) || (b.strokeDasharray != null)))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if ((a.strokeOpacity != b.strokeOpacity) && ((a.strokeOpacity != null) || (b.strokeOpacity != null)))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.strokeWidth, b.strokeWidth))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_QuadrangleStyleOptionEqualityComparer._quadrangleOptionEqualityComparer._equalsWith(a.quadrangleStyle, b.quadrangleStyle))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_StyleOptionExtension._isStyleOptionEquals(a.symbolStyle, b.symbolStyle))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (a.symbolShape != b.symbolShape)
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if ((a.symbolSize != b.symbolSize) && ((a.symbolSize != null) || (b.symbolSize != null)))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_StyleOptionExtension._isStyleOptionEquals(a.lineStyle, b.lineStyle))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      if ((a != null) && (b != null))
      {
        if (!_StyleOptionExtension._isStyleOptionEquals(a.altStyle, b.altStyle))
        {
          return false;
        }
      }
      else
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns true when the colors differ: exactly one null counts as different, two nulls count
    /// as the same, and two non-null colors defer to equalsWith.
    /// </summary>
    private static bool _IsColorUnEqual(
      IColor a,
      IColor b)
    {
      if ((a == null) && (b == null))
      {
        return false;
      }
      if ((a == null) || (b == null))
      {
        return true;
      }
      return !a.equalsWith(b);
    }

    /// <summary>
    /// For each itemized legend in the plot area, marks each item selected only when every related
    /// point or series model is selected. An item with any unselected related model, or with no
    /// point or series models at all, is marked unselected. Legends that are not itemized are left
    /// unchanged.
    /// </summary>
    public static void _updateLegendItemSelectedState(IPlotAreaModel plotArea)
    {
      foreach (var legend in plotArea.legends)
      {
        if (legend is IItemizedLegendModel)
        {
          foreach (var item in ((IItemizedLegendModel)(legend)).items)
          {
            // Tri-state flag: null means no point or series seen yet. After the first value it can
            // only move from true to false, so one unselected model is enough: selected,
            // unselected, selected gives true, false, false.
            bool?isSelected = null;
            foreach (var relatedModel in item.relatedModels())
            {
              var dataPointModel = _ViewModelUtility._toPointModel(relatedModel);
              if (dataPointModel != null)
              {
                if (isSelected == null)
                {
                  isSelected = dataPointModel.selected;
                }
                else
                {
                  if ((isSelected == true) && (!dataPointModel.selected))
                  {
                    isSelected = false;
                  }
                }
              }
              // Series models take part in the same all-selected rule as data points.
              if (relatedModel.type == ElementType.Series)
              {
                var seriesModel = (ISeriesModel)(relatedModel);
                if (isSelected == null)
                {
                  isSelected = seriesModel.selected;
                }
                else
                {
                  if ((isSelected == true) && (!seriesModel.selected))
                  {
                    isSelected = false;
                  }
                }
              }
            }
            // No related point or series model was found, so the item defaults to unselected.
            if (isSelected == null)
            {
              item.selected = false;
            }
            else
            {
              item.selected = (bool)isSelected;
            }
          }
        }
      }
    }
  }
}
