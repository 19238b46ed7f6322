/*
 * Builds and colors the items of a merged values-name legend. _setUp walks every point of each
 * cartesian series in the plots tied to each definition and derives a values name from the point's
 * first data field. It creates one legend item per distinct key of series value definition and
 * values name, and records the points under that key in the merged legend's shared map. _apply
 * groups the items by values name and gives each group one iterator color, tinted per item, before
 * running the adopter step.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValuesNameLegendInitializer : _MergedItemizedLegendInitializer<_MergedValuesNameLegendDataModel, IValuesNameEncodingLegendDefinition, _ItemizedValuesNameLegendItem>
    {
        public _MergedValuesNameLegendInitializer(_MergedValuesNameLegendDataModel legend, List<IValuesNameEncodingLegendDefinition> definition) : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            // The formatter comes from the first definition's plugins and is shared by every item,
            // including those built for later definitions.
            var stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definitions[0]._pluginCollection);
            var items = new List<_ItemizedValuesNameLegendItem>();

            foreach (var dataDefine in _definitions)
            {
                var cartesianPlotViews = this._getMatchPlotViews(plotAreaView, dataDefine);

                foreach (var plotView in cartesianPlotViews)
                {
                    if (plotView != null)
                    {
                        if (dataDefine != null)
                        {
                            plotView._traverseCartesianGroupView<ITraverseContext>((targetGroupView, groupContext) =>
                            {
                                targetGroupView._traverseCartesianSeriesView<ITraverseContext>((targetSeriesView, seriesContext) =>
                                {
                                    var valueDefinition = targetSeriesView.valueDefinition;

                                    foreach (var pointView in targetSeriesView._getCartesianPointViews())
                                    {
                                        // Points with an empty model, and all points when the
                                        // encoding has no data field, keep a null name and value,
                                        // so they share one item per value definition.
                                        string valuesName = null;
                                        DataValueType value = null;

                                        if (!pointView._isEmptyModel())
                                        {
                                            if (dataDefine._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count >0)
                                            {
                                                // Only the first data field is read, without
                                                // aggregation, and string concatenation turns its
                                                // value into the values name.
                                                value = pointView._getAggregateValue(dataDefine._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions[0], Aggregate.None);
                                                valuesName = "" + value;
                                            }
                                        }

                                        var key = _ItemizedValuesNameLegendItem._generateKey(valueDefinition, valuesName);
                                        var list = this._mergedLegend._dataPointKeysMap._get(key);

                                        // Only the first point with a new key builds an item, and
                                        // later points with that key are just appended, so each
                                        // item appears once, in first-seen order.
                                        if (list == null)
                                        {
                                            list = new List<IPointView>();

                                            // The item's text is formatted from this first point's
                                            // value, and later points with the same key do not
                                            // change it.
                                            var format = this._valueFormat(value, dataDefine);

                                            this._mergedLegend._dataPointKeysMap._set(key, list);

                                            var item = new _ItemizedValuesNameLegendItem(this._mergedLegend, valueDefinition, valuesName, format, stringFormating);

                                            items.push(item);
                                        }

                                        list.push(pointView);
                                    }
                                }, null);
                            }, null);
                        }
                    }
                }
            }

            // Items gathered across all definitions are added to the merged legend together.
            this._mergedLegend.__items.push(items.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            this._applyItemsColor(plotAreaView);
            this._adopterApply(plotAreaView);
        }

        /// <summary>
        /// Plot definitions are compared by reference, so only cartesian views built from the same
        /// definition object are kept, and non-cartesian views are skipped.
        /// </summary>
        private List<ICartesianPlotView> _getMatchPlotViews(IPlotAreaView a, ILegendDefinition b)
        {
            var plotViews = new List<ICartesianPlotView>();

            foreach (var plotView in a._getPlotViews())
            {
                if (plotView is ICartesianPlotView)
                {
                    var c = plotView as ICartesianPlotView;

                    if (c._getPlotDefinition() == b._getPlotDefinition())
                    {
                        plotViews.push(c);
                    }
                }
            }

            return plotViews;
        }

        /// <summary>
        /// Returns null when the encoding has no data field, and otherwise formats the value with
        /// the first field's format string.
        /// </summary>
        private string _valueFormat(DataValueType value,IValuesNameEncodingLegendDefinition def)
        {
            if (def._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0)
            {
                var format = def._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions[0]._format;

                return this._formatText(value, format);
            }
            return null;
        }

        private string _formatText(DataValueType valueType, string formatText)
        {
            var stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definitions[0]._pluginCollection);

            if (stringFormating!=null)
            {
                // Without an explicit format, numbers and dates take the formatter's default for
                // their type, and other values are formatted with a null format.
                if (formatText == null)
                {
                    if (_DataValueTypeUtility._isNumber(valueType))
                    {
                        formatText = stringFormating.defaultFormat(DataType.Number, false);
                    }
                    else if (_DataValueTypeUtility._isDate(valueType))
                    {
                        formatText = stringFormating.defaultFormat(DataType.Date, false);
                    }
                }
            }

            return stringFormating.format(formatText, valueType, null);
        }

        private void _applyItemsColor(IPlotAreaView a)
        {
            // Each group draws one base color from the iterator, so the number of colors consumed
            // equals the number of groups.
            foreach (var items in _arrangeItemsByValuesName())
            {
                if (items.Count > 0)
                {
                    var color = _absoluteNextColor(a);
                    for (var i = 0; i < items.Count; i++)
                    {
                        // The tint factor is i divided by the group size, so a group of four gets
                        // 0, 0.25, 0.5 and 0.75.
                        items.get(i)._updateColor(this._tintColor(color, i, items.Count));
                    }
                }
            }
        }

        private List<List<_ItemizedValuesNameLegendItem>> _arrangeItemsByValuesName()
        {
            Dictionary<string, List<_ItemizedValuesNameLegendItem>> dictItems = new Dictionary<string, List<_ItemizedValuesNameLegendItem>>();
            List<List<_ItemizedValuesNameLegendItem>> listItems = new List<List<_ItemizedValuesNameLegendItem>>();

            foreach (var item in this._mergedLegend.__items)
            {
                // Items without a key each form a single-item group, and keyed items are grouped
                // by values name in order of first appearance.
                if (item._key() == null)
                {
                    listItems.push(new List<_ItemizedValuesNameLegendItem>() { item });
                }
                else
                {
                    string valueName = item._valuesName();

                    if(dictItems.get(valueName)== null)
                    {
                        dictItems.set(valueName, new List<_ItemizedValuesNameLegendItem>());
                        listItems.push(dictItems.get(valueName));
                    }

                    dictItems.get(valueName).push(item);
                }
            }

            return listItems;
        }

        private IColor _tintColor(IColor color, double index, double length)
        {
            // The untinted color is used when building the tinted color returns null.
            var clr = _ColorUtility._buildColorByTint(color, index / length);
            if (clr != null)
            {
                return clr;
            }

            return color;
        }

        private IColor _absoluteNextColor(IPlotAreaView a)
        {
            return this._getColorIterator(a)._next(true);
        }
    }
}
