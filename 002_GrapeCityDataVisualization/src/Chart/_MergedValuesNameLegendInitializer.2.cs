/*
 * Builds and colors a merged legend whose entries are keyed by a series' value definition together
 * with the value of a values-name data field. _setUp walks each cartesian plot view that belongs
 * to a definition's plot, down through groups and series to single points, creating one legend
 * item per distinct key and recording the points under that key in the legend's map. _apply then
 * groups the items by values name, gives each group one base color from the plot area's color
 * iterator and tints the items of a group by their position, before running _adopterApply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 图例数据初始化器
    /// </summary>
    public class _MergedValuesNameLegendInitializer :
        _MergedItemizedLegendInitializer<
            _MergedValuesNameLegendDataModel,
            IValuesNameEncodingLegendDefinition,
            _ItemizedValuesNameLegendItem
        >
    {
        public _MergedValuesNameLegendInitializer(
            _MergedValuesNameLegendDataModel legend,
            List<IValuesNameEncodingLegendDefinition> definition
        ) : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            List<_ItemizedValuesNameLegendItem> items =
                new List<_ItemizedValuesNameLegendItem>();

            // The formatter comes from the first definition's plugin collection and is shared by
            // all items built here.
            var stringFormating = _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, _definitions[0]._pluginCollection);

            foreach (var legendDefinition in _definitions)
            {
                foreach (var cartesianPlotView in getCartesianPlotViews(plotAreaView, legendDefinition))
                {
                    if (cartesianPlotView != null && legendDefinition != null)
                    {
                        cartesianPlotView._traverseCartesianGroupView<ITraverseContext>(
                            (cartesianGroupView, _) =>
                            {
                                cartesianGroupView._traverseCartesianSeriesView<ITraverseContext>(
                                    (cartesianSeriesView, _2) =>
                                    {
                                        string valueDefinition = cartesianSeriesView.valueDefinition;

                                        foreach (var cartesianPoint in cartesianSeriesView._getCartesianPointViews())
                                        {
                                            string valuesName = null;
                                            DataValueType valuesNameValue = null;

                                            // Empty points keep a null values name and value, so
                                            // they are keyed with a null values name.
                                            if (!cartesianPoint._isEmptyModel())
                                            {
                                                // Only the first data field of the values-name
                                                // encoding is read, with no aggregation; with no
                                                // data fields every point gets a null values name.
                                                if (legendDefinition._getValuesNameLegendEncodingDefinition()
                                                    ._dataFieldDefinitions.Count > 0)
                                                {
                                                    valuesNameValue = cartesianPoint._getAggregateValue(
                                                        legendDefinition._getValuesNameLegendEncodingDefinition()
                                                            ._dataFieldDefinitions[0]._getDataField(),
                                                        Aggregate.none);

                                                    valuesName = valuesNameValue + "";
                                                }
                                            }

                                            DataValueType groupKey =
                                                _ItemizedValuesNameLegendItem._generateKey(valueDefinition, valuesName);

                                            List<IPointView> pointViews =
                                                _mergedLegend._dataPointKeysMap._get(groupKey);

                                            // An item is created only the first time a key is
                                            // seen, so points from any series or definition that
                                            // give the same key share one item, whose default text
                                            // comes from the first such point's value.
                                            if (pointViews == null)
                                            {
                                                pointViews = new List<IPointView>();

                                                var item = new _ItemizedValuesNameLegendItem(
                                                    _mergedLegend,
                                                    valueDefinition,
                                                    valuesName,

                                                    // 默认值.
                                                    getDefaultText(valuesNameValue, legendDefinition),
                                                    stringFormating
                                                );

                                                _mergedLegend._dataPointKeysMap._set(groupKey, pointViews);

                                                items.push(item);
                                            }

                                            // Every point, empty ones included, is recorded under
                                            // its key.
                                            pointViews.push(cartesianPoint);
                                        }
                                    },
                                    null
                                );
                            },
                            null
                        );
                    }
                }
            }

            _mergedLegend.__items.push(items.toArray());
        }

        /// <summary>
        /// Colors are assigned here for every legend type, before _adopterApply.
        /// </summary>
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            applyColors(plotAreaView);

            _adopterApply(plotAreaView);
        }

        /// <summary>
        /// 获取序列内容： 绘图区的数据
        /// </summary>
        private List<ICartesianPlotView> getCartesianPlotViews(IPlotAreaView plotAreaView, ILegendDefinition legendDefinition)
        {
            ICartesianPlotView c;
            var cartesianPlotViews = new List<ICartesianPlotView>();

            // Keeps, in plot-area order, only cartesian plot views whose definition equals the
            // legend definition's plot definition; other views are skipped.
            foreach (var plotView in plotAreaView._getPlotViews())
            {
                if (plotView is ICartesianPlotView)
                {
                    c = plotView as ICartesianPlotView;

                    if (c._getDefinition() == legendDefinition._getPlotDefinition())
                    {
                        cartesianPlotViews.push(c);
                    }
                }
            }

            return cartesianPlotViews;
        }

        private string getDefaultText(DataValueType value, IValuesNameEncodingLegendDefinition legendDefinition)
        {
            // With no data fields there is no format to read and the default text is null.
            if (legendDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0)
            {
                var format = legendDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions[0]._format;

                return formatValue(value, format);
            }

            return null;
        }

        private string formatValue(DataValueType value, string format)
        {
            var stringFormating = _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, _definitions[0]._pluginCollection);

            if (stringFormating != null)
            {
                // With no format given, booleans get the default category format and numbers the
                // default numerical format; any other value is formatted with a null format.
                if (format == null)
                {
                    if (DataValueUtility._isBool(value))
                    {
                        format = stringFormating.defaultFormat(DataType.category, false);
                    }
                    else if (DataValueUtility._isNumber(value))
                    {
                        format = stringFormating.defaultFormat(DataType.numerical, false);
                    }
                }
            }

            return stringFormating.format(format, value, null);
        }

        private void applyColors(IPlotAreaView plotAreaView)
        {
            int index;
            int count;

            foreach (var itemGroup in groupItems())
            {
                // Empty groups are skipped before a base color is drawn, so they consume no
                // iterator color.
                if (itemGroup.Count <= 0)
                {
                    continue;
                }

                // Each group draws exactly one base color, in the order the groups were first
                // seen.
                var baseColor = nextColor(plotAreaView);

                // The tint fraction is index divided by count: a group of four items gets 0, 0.25,
                // 0.5 and 0.75, so the first item gets fraction 0.
                for (index = 0, count = itemGroup.Count; index < count; index += 1)
                {
                    itemGroup[index]._updateColor(buildTintColor(baseColor, index, count));
                }
            }
        }

        private List<List<_ItemizedValuesNameLegendItem>> groupItems()
        {
            Dictionary<string, List<_ItemizedValuesNameLegendItem>> groupMap =
                new Dictionary<string, List<_ItemizedValuesNameLegendItem>>();

            List<List<_ItemizedValuesNameLegendItem>> groups = new List<List<_ItemizedValuesNameLegendItem>>();

            foreach (var item in _mergedLegend.__items)
            {
                // Items whose key is null each form a group of their own; the rest are grouped by
                // values name, with groups kept in the order their first item appears.
                if (item._key() == null)
                {
                    groups.push(new List<_ItemizedValuesNameLegendItem> {item});
                }
                else
                {
                    var group = item._valuesName();

                    // A new list is both stored in the map and appended to the result, so items
                    // later added through the map show up in the returned groups.
                    if (groupMap.get(group) == null)
                    {
                        groupMap.set(group, new List<_ItemizedValuesNameLegendItem>());

                        groups.push(groupMap.get(group));
                    }

                    groupMap.get(group).push(item);
                }
            }

            return groups;
        }

        /// <summary>
        /// 根据渐变色生成一个序列颜色
        /// </summary>
        /// <param name="baseColor">基础颜色</param>
        /// <param name="index">当前顺序</param>
        /// <param name="count">总数</param>
        private IColor buildTintColor(IColor baseColor, double index, double count)
        {
            // index and count arrive as doubles, so the fraction is not cut to zero; if the tint
            // yields no color, the base color is used unchanged.
            var color = _ColorUtility._buildColorByTint(baseColor, index / count);

            if (color != null)
            {
                return color;
            }

            return baseColor;
        }

        private IColor nextColor(IPlotAreaView plotAreaView)
        {
            return _getColorIterator(plotAreaView)._next(true);
        }
    }
}
