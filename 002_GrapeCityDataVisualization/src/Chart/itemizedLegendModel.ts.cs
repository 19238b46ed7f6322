/*
 * Static helpers for legends: merging legend layout options, testing a legend's type, mapping a
 * legend type to a kind, and finding the color or style that all data point views behind one
 * legend item share. The shared-value getters read the item's related point views and return the
 * common value, or null when two values differ or the item data is not point-based.
 * _getQuadrangleStyle layers a symbol's base quadrangle style with its selected or unselected one.
 * _updateLegendItemSelectedState copies point and series selection onto the items of itemized
 * legends. No state is kept between calls.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LegendUtility
	{
		/// <summary>
		/// Starts from defaults (left and top group alignment, vertical orientation, zero padding)
		/// and overlays each non-null option in list order, field by field, so a later option wins
		/// for any field it sets. Null entries are skipped. Example: A sets groupHAlign Right and B
		/// sets groupHAlign Center, so the result has Center. An empty list yields only the
		/// defaults, with left and top left as the constructor sets them.
		/// </summary>
		public static ILegendsOption _mergeOptions(params ILegendsOption[] list)
		{
			var option = new _LegendOption(default, default);
			option.groupHAlign = HAlign.Left;
			option.groupVAlign = VAlign.Top;
			option.groupOrientation = Orientation.Vertical;
			option.groupPadding = _PaddingUtility._buildPadding(0, 0, 0, 0);
			var len = list.Length;
			for (var i = 0; i < len; i += 1)
			{
				ILegendsOption legendOption = list[i];
				if (legendOption != null)
				{
					if (legendOption.left != null)
						option.left = legendOption.left;
					if (legendOption.top != null)
						option.top = legendOption.top;
					if (legendOption.groupHAlign != null)
						option.groupHAlign = legendOption.groupHAlign;
					if (legendOption.groupVAlign != null)
						option.groupVAlign =  legendOption.groupVAlign;
					if (legendOption.groupOrientation != null)
						option.groupOrientation = legendOption.groupOrientation;
					if (legendOption.groupPadding != null)
						option.groupPadding = legendOption.groupPadding;
				}
			}
			return option;
		}
		/// <summary>
		/// Returns true when the legend, or anything inside it, has the given type. A single legend
		/// compares its one definition and a merged legend checks all of its definitions. A
		/// combined legend recurses into its child legends, so nesting is handled to any depth. A
		/// null type, or a legend of any other kind, gives false.
		/// </summary>
		public static bool _isType(ILegendDataModel legend, LegendType? legendType)
		{
			if (legendType == null)
			{
				return false;
			}
			if (legend is ISingleLegendDataModel)
			{
				return (((legend as ISingleLegendDataModel)._getDefinition())._legendType == legendType);
			}
			if (legend is IMergedLegendDataModel)
			{
				return (legend as IMergedLegendDataModel)._definitions.some(a => a._legendType == legendType);
			}
			if (legend is ICombinedLegendDataModel)
			{
				return (legend as ICombinedLegendDataModel)._legends.some(a => _isType(a, legendType));
			}
			return false;
		}
		/// <summary>
		/// The geometry type maps to the pointer kind, and every other supported type maps to the
		/// kind of the same name. An unlisted value throws RuntimeError with
		/// e_legend_not_supported_type.
		/// </summary>
		public static _LegendKind _typeToKind(LegendType legendType)
		{
			if ((legendType == LegendType.series))
			{
				return _LegendKind.series;
			}
			if ((legendType == LegendType.geometry))
			{
				return _LegendKind.pointer;
			}
			if ((legendType == LegendType.category))
			{
				return _LegendKind.category;
			}
			if ((legendType == LegendType.visualMap))
			{
				return _LegendKind.visualMap;
			}
			if ((legendType == LegendType.range))
			{
				return _LegendKind.range;
			}
			if ((legendType == LegendType.size))
			{
				return _LegendKind.size;
			}
			throw new RuntimeError(ErrorCode.e_legend_not_supported_type);
		}
		
		/// <summary>
		/// Walks the item's related point views and keeps the color of each view's parent series
		/// model. It returns null as soon as a parent is not a series model or a second non-null
		/// color differs from the first. Item data that is not point-based, or that has no related
		/// views, gives null.
		/// </summary>
		public static IColor _getRelatedSeriesViewColor(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			IColor theColor = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				foreach(var pv in ((itemData as IDataPointLegendItemDataModel)._getRelatedPointViews()))
				{
					if (pv.parent.queryInterface("ISeriesModel") is ISeriesModel sv)
					{
						if (theColor == null)
						{
							theColor = sv.color;
						}
						else if (!_isEquals(theColor, sv.color))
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
			return theColor;
		}

		/// <summary>
		/// The type test runs on the itemized legend model reached through the item data, but the
		/// cast is done on the item data itself. The result is the style that every parent series
		/// view shares, and only when all those views also have the same detail value key. It
		/// returns null if a parent is not a series view, lacks a detail value, or differs in key
		/// or style, and also when there are no views.
		/// </summary>
		public static ISeriesStyleOption _getRelativedSeriesViewStyle(ILegendSymbolView symbol)
		{
			if (symbol._legendItemView()._data._getIItemizedLegendDataModel() is IDataPointItemizedLegendDataModel)
			{
				var itemData = symbol._legendItemView()._data as IDataPointLegendItemDataModel;
				ISeriesStyleOption resultSeriesStyleOption = default;
				DataValueType dataKey = default;
				// A flag is used instead of a null check because the first series style may itself
				// be null.
				bool firstResultSeriesStyleOption = true;
				foreach (var pv in itemData._getRelatedPointViews())
				{
					if (pv.parent.queryInterface("ISeriesView") is ISeriesView sv)
					{
							var detailValue = sv._getDetailValue();
							if (detailValue == null)
							{
								return null;
							}
							if (firstResultSeriesStyleOption)
							{
								resultSeriesStyleOption = sv._getSeriesStyle();
								dataKey = detailValue._key();
								firstResultSeriesStyleOption = false;
							}
							else
							{
								if ((dataKey != detailValue._key()) || !_isSeriesStyleOptionEquals(resultSeriesStyleOption,sv._getSeriesStyle()))
								{
									return null;
								}
							}
					}
					else
					{
						return null;
					}
				}
				return resultSeriesStyleOption;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Uses the same comparison as the series color getter, but it reads each point view's own
		/// color, so differing series do not matter as long as the point colors match.
		/// </summary>
		public static IColor _getRelatedPointViewsColor(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			IColor theColor = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				foreach (var pv in (itemData as IDataPointLegendItemDataModel)._getRelatedPointViews())
				{
						if(theColor == null)
						{
							theColor = pv._getPointColor();
						}
						else if (!_isEquals(theColor, pv._getPointColor()))
						{
							return null;
						}
				}
			}
			return theColor;
		}
		/// <summary>
		/// The first view's style is the reference, and each later view is compared with it by
		/// _isStyleEquals. An empty list or any mismatch gives null. Example: three views with
		/// styles S, S, T return null at the third view.
		/// </summary>
		public static IDataPointStyleOption _getRelatedPointViewsStyle(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			IDataPointStyleOption theDataPointStyle = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				var pvs = (itemData as IDataPointLegendItemDataModel)._getRelatedPointViews();
				if(pvs.Count == 0)
				{
					return null;
				}
				else
				{
					theDataPointStyle = pvs[0].style;
					for(int i = 1; i < pvs.Count; i ++)
					{
						if (!_isStyleEquals(theDataPointStyle, pvs[i].style))
						{
							return null;
						}
					}
					return theDataPointStyle;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same pattern as _getRelatedPointViewsStyle on selectedStyle. The comparison
		/// also requires the adorners to be the same reference.
		/// </summary>
		public static ISelectionStyleOption _getRelatedPointViewsSelectedStyle(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			ISelectionStyleOption theSelectedStyle = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				var pvs = (itemData as IDataPointLegendItemDataModel)._getRelatedPointViews();
				if (pvs.Count == 0)
				{
					return null;
				}
				else
				{
					theSelectedStyle = pvs[0].selectedStyle;
					for (int i = 1; i < pvs.Count; i++)
					{
						if (!_isSelectionStyleEquals(theSelectedStyle, pvs[i].selectedStyle))
						{
							return null;
						}
					}
					return theSelectedStyle;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same pattern on unselectedStyle, including the adorner reference check.
		/// </summary>
		public static ISelectionStyleOption _getRelatedPointViewsUnselectedStyle(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			ISelectionStyleOption theUnselectedStyle = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				var pvs = (itemData as IDataPointLegendItemDataModel)._getRelatedPointViews();
				if (pvs.Count == 0)
				{
					return null;
				}
				else
				{
					theUnselectedStyle = pvs[0].unselectedStyle;
					for (int i = 1; i < pvs.Count; i++)
					{
						if (!_isSelectionStyleEquals(theUnselectedStyle, pvs[i].unselectedStyle))
						{
							return null;
						}
					}
					return theUnselectedStyle;
				}
			}
			return null;
		}

		/// <summary>
		/// Compares the text style in each view's text option through the shared text style
		/// comparer, with the first view as the reference.
		/// </summary>
		public static ITextStyleOption _getRelatedPointViewsTextStyle(ILegendSymbolView symbol)
		{
			var itemData = symbol._legendItemView()._data;
			ITextStyleOption theTextStyle = default;
			if (itemData is IDataPointLegendItemDataModel)
			{
				var pvs = (itemData as IDataPointLegendItemDataModel)._getRelatedPointViews();
				if (pvs.Count == 0)
				{
					return null;
				}
				else
				{
					theTextStyle = pvs[0]._getTextOption().textStyle;
					for (int i = 1; i < pvs.Count; i++)
					{
						if (!_TextStyleOptionEqualityComparer._textStyleOptionEqualityComparer._equalsWith(theTextStyle, pvs[i]._getTextOption().textStyle))
						{
							return null;
						}
					}
					return theTextStyle;
				}

			}
			return null;
		}

		/// <summary>
		/// The base style is the symbol's data point quadrangle style. When hasSelection is set, a
		/// selected item adds its selected quadrangle style. An unselected item adds its unselected
		/// one only if it has related models, so at most one of the two is added. If none exist the
		/// result is null. Otherwise the styles are merged into a new object in the order base,
		/// selected, unselected.
		/// </summary>
		public static IQuadrangleStyleOption _getQuadrangleStyle(ILegendSymbolView symbolView, bool hasSelection)
		{
			var style = symbolView._getDataPointStyleOption();
			var tmpQuadrangle = style != null ? style.quadrangleStyle : null;
			IQuadrangleStyleOption selectedStyles = null, unselectedStyles = null;
			_QuadrangleStyleOption resultQuadrangleStyles = default;
			if (hasSelection)
			{
				if (symbolView._legendItemView()._isSelected())
				{
					var selectedStyle = symbolView._getSelectedStyle();
					selectedStyles = selectedStyle != null ? selectedStyle.quadrangleStyle : null;
				}
				else if (symbolView._legendItemView().relatedModels().Count > 0)
				{
					var unselectedStyle = symbolView._getUnselectedStyle();
					unselectedStyles =  unselectedStyle != null ? unselectedStyle.quadrangleStyle : null;
				}
			}

			if(tmpQuadrangle == null && selectedStyles == null && unselectedStyles == null)
			{
				return null;
			}

			resultQuadrangleStyles = new _QuadrangleStyleOption(default, default);
			_QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(resultQuadrangleStyles, tmpQuadrangle);
			_QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(resultQuadrangleStyles, selectedStyles);
			_QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(resultQuadrangleStyles, unselectedStyles);

			return resultQuadrangleStyles;
		}

		/// <summary>
		/// Two nulls are equal and a single null is not. symbols, fillOpacity, strokeDasharray,
		/// strokeOpacity, symbolShape and symbolSize are compared with !=, and the other fields go
		/// through their comparers. The method returns false at the first field that differs.
		/// </summary>
		private static bool _isSeriesStyleOptionEquals(ISeriesStyleOption a, ISeriesStyleOption b)
		{
			if((a == null) && (b == null))
			{
				return true;
			}
			if((a != null) && (b != null))
			{
				if(a.symbols != b.symbols)
				{
					return false;
				}
				else
				{
					if(a.fillOpacity != b.fillOpacity)
					{
						return false;
					}
					if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill,  b.fill))
					{
						return false;
					}
					if(!_StyleOptionExtension._isStyleOptionEquals(a.backgroundStyle, b.backgroundStyle))
					{
						return false;
					}
					if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke))
					{
						return false;
					}
					if(a.strokeDasharray != b.strokeDasharray)
					{
						return false;
					}
					if(a.strokeOpacity !=  b.strokeOpacity)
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
					if(!_StyleOptionExtension._isStyleOptionEquals(a.symbolStyle, b.symbolStyle))
					{
						return false;
					}
					if(a.symbolShape != b.symbolShape)
					{
						return false;
					}
					if(a.symbolSize != b.symbolSize)
					{
						return false;
					}
					if(!_StyleOptionExtension._isStyleOptionEquals(a.lineStyle, b.lineStyle))
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Both arguments are dereferenced with no null test. Numbers, strings, colors and nested
		/// styles each go through their own comparer.
		/// </summary>
		private static bool _isStyleEquals(IDataPointStyleOption a, IDataPointStyleOption b)
		{
			if(! _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.fillOpacity, b.fillOpacity))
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
			if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.symbolSize,  b.symbolSize))
			{
				return false;
			}
			if (!_StyleOptionExtension._isStyleOptionEquals(a.lineStyle, b.lineStyle))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A selection style is passed to _isStyleEquals as a data point style, so it shares those
		/// field checks. Adorners are then compared by reference only.
		/// </summary>
		private static bool _isSelectionStyleEquals(ISelectionStyleOption a, ISelectionStyleOption b)
		{
			if (!_LegendUtility._isStyleEquals(a, b))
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
		/// Two null colors are equal and a single null is not. Otherwise the colors' own equalsWith
		/// decides.
		/// </summary>
		private static bool _isEquals(IColor a, IColor b)
		{
			if((a == null) && (b == null))
			{
				return true;
			}
			if((a == null) || (b == null))
			{
				return false;
			}
			return a.equalsWith(b);
		}

		/// <summary>
		/// For every itemized legend, each item's selected flag becomes true if any related point
		/// or series model is selected, and false if every one of them is unselected. Models of
		/// other types are ignored. Example: points [false, true, false] give false, then raise it
		/// to true, and the third has no effect, so the result is true.
		/// </summary>
		public static void _updateLegendItemSelectedState(IPlotAreaModel plotArea)
		{
			foreach(var legend in plotArea.legends)
			{
				if (legend is IItemizedLegendModel)
				{
					foreach (ILegendItemModel item in (legend as IItemizedLegendModel).items)
					{
						// Null means no point or series model has been seen yet, which is distinct
						// from having seen only unselected ones.
						bool? selected = null;
						foreach (var model in item.relatedModels())
						{
							switch (model.type)
							{
								case ModelType.point:
									if(selected.HasValue == false)
									{
										selected = (model as IPointModel).selected;
									}
									else
									{
										if(selected.Value == false)
										{
											if((model as IPointModel).selected)
											{
												selected = true;
											}
										}
									}
									break;
								case ModelType.series:
									var seriesModel = model as ISeriesModel;
									if (selected == null)
									{
										selected = seriesModel.selected;
									}
									else
									{
										if (selected == false)
										{
											if (seriesModel.selected)
											{
												selected = true;
											}
										}
									}
									break;
							}
						}

						// Items without any point or series model keep their current selected
						// value.
						if (selected != null)
						{
							item.selected = selected.Value;
						}
					}
				}

			}
		}
	}
}
