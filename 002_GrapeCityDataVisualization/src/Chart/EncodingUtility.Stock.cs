/*
 * Builds the encoding definitions for stock charts on top of the cartesian builder. It accepts a
 * category encoding only when its first field is a date or string field. It picks one of three
 * value layouts, and returns null for the detail, tooltip, shape, size and lightness encodings.
 * The value layout depends on whether the context already holds a category definition. With one,
 * high/low/open/close values are read per category. Without one, an x-based HLOC layout is tried
 * before a time-and-pnl transaction layout. Field lists in options are '|'-separated and fill
 * their slots in order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// @internal
    /// @kernel
    public class _StockEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
        protected override ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // The base builder does the parsing; this override only filters its result, so every
            // path that does not find a date or string first field ends in null.
            var result = base._createCategoryEncodingDefinition(option, context);

            if (result != null)
            {
                List<IDataFieldDefinition> fields = result._dataFieldDefinitions;
                IDataFieldDefinition firstField = null;
                // An empty field list leaves firstField null, which drops the whole category
                // definition below.
                if (fields.Count > 0)
                    firstField = fields[0];

                if (firstField != null)
                {
                    // Only the first field decides: a category whose first field is a number is
                    // rejected even if later fields are dates or strings.
                    if (firstField._getDataField() is IDateDataField)
                        return result;

                    if (firstField._getDataField() is IStringDataField)
                        return result;
                }
            }

            return null;
        }

        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition result = null;
            // The choice depends on what an earlier step stored in the context. A chart with a
            // category uses the per-category HLOC layout only and never falls back to the x or
            // transaction layouts.
            if (context._categoryEncodingDefinition != null)
            {
                result = _createCategoryStockValueEncodingDefinition(option, context._dataSchema);
                if (result != null)
                    return result;
            }
            else
            {
                // Without a category, the x layout is tried first because it needs an x field plus
                // high and low. The transaction layout is the fallback for a date-plus-number
                // field list.
                result = _createXyStockValueEncodingDefinition(option, context._dataSchema);
                if (result != null)
                    return result;

                result = _createTransactionStockValueEncodingDefinition(option, context._dataSchema);
                if (result != null)
                    return result;
            }

            return null;
        }

        protected override ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // Stock charts support no detail encoding; returning null leaves it undefined whatever
            // the option says.
            return null;
        }

        protected override IAggregateContentEncodingDefinition _createTooltipEncodingDefinition(IContentEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                // The value-name legend is built from the category, value and detail definitions
                // already in the context, so this must run after those are set.
                var valueNameLegend = _createColorValuesNameLegendEncodingDefinition(option, context._dataSchema, context._categoryEncodingDefinition, context._valueEncodingDefinitions, context._detailEncodingDefinitions);
                if (valueNameLegend != null)
                    return _createColorValuesNameEncodingLegendDefinition(context._plotDefinition, valueNameLegend);
            }

            // Reached when there is no color option or no value-name legend could be built, so a
            // color legend always exists.
            return new _BuildInColorLegendDefinition(context._plotDefinition);
        }

        protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createLightnessEncodingDefinition(ILightnessEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null;
        }

        //option must be IValueEncodingOption or IFieldsValueEncodingOption or IStockFieldValueEncodingOption
        protected IValueEncodingDefinition _createCategoryStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            //create field encoding definition
            if (option is IFieldsValueEncodingOption fieldsOption)
            {
                IGenericDataFieldDefinition<INumberDataField> high = null;
                IGenericDataFieldDefinition<INumberDataField> low = null;
                IGenericDataFieldDefinition<INumberDataField> open = null;
                IGenericDataFieldDefinition<INumberDataField> close = null;

                // Items are split on '|' by the escape-aware splitter and fill high, low, open and
                // close in that order. An item is offered to each empty slot in turn and moves on
                // once one slot accepts it. An item that builds no number field is offered to
                // every remaining empty slot and, if none takes it, is passed over. Items after
                // all four slots are filled are ignored. For example "h|l|o|c" gives high=h,
                // low=l, open=o, close=c.
                foreach (var item in _EscapedCharacterStringUtility._split(fieldsOption.field, '|'))
                {
                    if (high == null)
                    {
                        high = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (high != null)
                            continue;
                    }

                    if (low == null)
                    {
                        low = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (low != null)
                            continue;
                    }

                    if (open == null)
                    {
                        open = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (open != null)
                            continue;
                    }

                    if (close == null)
                    {
                        // No continue is needed here because close is the last slot; once it is
                        // filled, later items fall through all four checks.
                        close = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                    }
                }

                IFilterDefinition filterDefinition = null;
                if (fieldsOption.filter != null)
                {
                    // The filter is built whenever one is given, even if the high/low check below
                    // then returns null.
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                }

                // High and low are required; open and close may stay null, so an option with only
                // two number fields still yields a definition.
                if (high != null && low != null)
                {
                    return new _HlocStockValueEncodingDefinition(high, low, open, close, fieldsOption.excludeNulls, filterDefinition);
                }
            }
            else if(option is IStockFieldValueEncodingOption stockFieldOption)
            {
                // Named fields are built directly from the high, low, open and close properties,
                // with no order-based matching. This branch returns a definition even if some of
                // them failed to build.
                var high = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.high, dataSchema);
                var low = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.low, dataSchema);
                var open = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.open, dataSchema);
                var close = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.close, dataSchema);
                IFilterDefinition filterDefinition = null;
                if (stockFieldOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(stockFieldOption.filter, dataSchema);
                }
                return new _HlocStockValueEncodingDefinition(high, low, open, close, stockFieldOption.excludeNulls, filterDefinition);
            }

            return null;
        }


        //option must be IValueEncodingOption with IFieldsValueEncodingOption or IStockFieldValueEncodingOption
        protected IValueEncodingDefinition _createXyStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            //create field encoding definition
            if (option is IFieldsValueEncodingOption fieldsOption)
            {
                IDataFieldDefinition x = null;
                IGenericDataFieldDefinition<INumberDataField> high = null;
                IGenericDataFieldDefinition<INumberDataField> low = null;
                IGenericDataFieldDefinition<INumberDataField> open = null;
                IGenericDataFieldDefinition<INumberDataField> close = null;

                foreach (var item in _EscapedCharacterStringUtility._split(fieldsOption.field, '|'))
                {
                    // x takes the first item that is a date or string field, and keeps it once
                    // set.
                    if (x == null)
                    {
                        // There is no continue after x is set, so the same item is also offered to
                        // high in the same pass. Whether it fills high depends on whether it
                        // builds as a number field.
                        x = _createFieldDefinition(item, dataSchema);
                    }

                    if (high == null)
                    {
                        high = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (high != null)
                            continue;
                    }

                    if (low == null)
                    {
                        low = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (low != null)
                            continue;
                    }

                    if (open == null)
                    {
                        open = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                        if (open != null)
                            continue;
                    }
                    if (close == null)
                    {
                        close = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                    }
                }

                IFilterDefinition filterDefinition = null;
                if (fieldsOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                }

                // x, high and low are all required. Open and close may be null, as in the category
                // layout.
                if (x != null)
                {
                    if (high != null && low != null)
                    {
                        // excludeNulls is passed both to the x field definition and to the overall
                        // definition.
                        return new _XyHlocStockValueEncodingDefinition(
                            new _XFieldEncodingDefinition(x, fieldsOption.excludeNulls),
                            high,
                            low,
                            open,
                            close,
                            fieldsOption.excludeNulls,
                            filterDefinition);
                    }
                }
            }
            else if (option is IStockFieldValueEncodingOption stockFieldOption)
            {
                var high = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.high, dataSchema);
                var low = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.low, dataSchema);
                var open = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.open, dataSchema);
                var close = _EncodingUtility._buildNumberDataFieldDefinition(stockFieldOption.field.close, dataSchema);
                // A null x property skips building entirely. Without an x field this branch
                // returns null, so the caller goes on to the transaction layout.
                var x = stockFieldOption.field.x == null ? null : _createFieldDefinition(stockFieldOption.field.x, dataSchema);
                if (x != null)
                {
                    // Unlike the fields branch, this branch does not check high and low, and
                    // returns a definition as soon as x exists.
                    var xAxis = new _XFieldEncodingDefinition(x, stockFieldOption.excludeNulls);
                    IFilterDefinition filterDefinition = null;
                    if (stockFieldOption.filter != null)
                    {
                        filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(stockFieldOption.filter, dataSchema);
                    }
                    return new _XyHlocStockValueEncodingDefinition(xAxis, high, low, open, close, stockFieldOption.excludeNulls, filterDefinition);
                }
            }

            return null;
        }

        //option must be IValueEncodingOption with IFieldsValueEncodingOption or IStockFieldValueEncodingOption
        protected IValueEncodingDefinition _createTransactionStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            //create field encoding definition
            if (option is IFieldsValueEncodingOption fieldsOption)
            {
                IDataFieldDefinition time = null;
                IGenericDataFieldDefinition<INumberDataField> pnl = null;

                // Items fill time with the first date field and pnl with the first number field
                // that is not the time item. Order is not strict: in "p|t", p is not a date, so it
                // falls through to pnl, and t then fills time.
                foreach (var item in _EscapedCharacterStringUtility._split(fieldsOption.field, '|'))
                {
                    if (time == null)
                    {
                        time = _EncodingUtility._buildDateDataFieldDefinition(item, dataSchema);
                        if (time != null)
                            continue;
                    }

                    if (pnl == null)
                    {
                        pnl = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema);
                    }
                }

                // Both fields must be found, but the definition is built from pnl, excludeNulls
                // and the filter only.
                if (pnl != null && time !=null)
                {
                    IFilterDefinition filterDefinition = null;
                    if (fieldsOption.filter != null)
                    {
                        filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                    }
                    // Only the fields-list form is handled; any other option type reaches the
                    // final null.
                    return new _TransactionStockValueEncodingDefinition(pnl, fieldsOption.excludeNulls, filterDefinition);
                }

            }

            return null;
        }

        /// <summary>
        /// Narrows a general field definition to date or string fields, the kinds usable as an x
        /// axis. defaultFormatString is passed to the general builder unchanged.
        /// </summary>
        IDataFieldDefinition _createFieldDefinition(string expression, IDataSchema dataSchema, string defaultFormatString = null)
        {
            var result = _EncodingUtility._buildDataFieldDefinition(expression, dataSchema, defaultFormatString);
            if (result != null)
            {
                // Any other field kind, such as a number field, makes this return null, so the
                // caller treats the expression as not an x field.
                if (result._getDataField() is IDateDataField)
                    return result;

                if (result._getDataField() is IStringDataField)
                    return result;
            }

            return null;
        }
    }

}
