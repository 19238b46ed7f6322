/*
 * Turns stock chart options into encoding definitions by checking them against a data schema. The
 * builder overrides the cartesian builder's per-encoding hooks. A category encoding is kept only
 * when its first field is a date or a string. Value options become one of three definitions:
 * high/low/open/close values under a category, values paired with their own x field, or a volume
 * series keyed by a date. The value hook reads the category definition already stored in the
 * context, so the category must be resolved before the values. Detail, shape, size and lightness
 * encodings are turned off, and color falls back to a built-in legend.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Stock-specific encoding builder; each override either narrows, redirects or disables a hook
    /// of the base cartesian builder.
    /// </summary>
    public class _StockEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
        /// <summary>
        /// Lets the base builder create the category definition, then keeps it only if the first of
        /// its data fields is a date or string field. It returns null when the base result is null,
        /// when it has no fields, or when the first field has any other type, such as a number
        /// field.
        /// </summary>
        protected override ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // The base builder does the option parsing; this override only filters the result by
            // field type.
            ICartesianHierarchicalCategoryEncodingDefinition definition = base._createCategoryEncodingDefinition(option, context);
            if (definition != null)
            {
                List<IDataFieldDefinition> fields = definition._dataFieldDefinitions;
                IDataFieldDefinition field = null;
                // Guards the indexed read so that an empty field list leaves field null and the
                // method returns null.
                if (fields.Count > 0)
                {
                    field = ArrayExtension.@get<IDataFieldDefinition>(fields, 0);
                }
                if (field != null)
                {
                    if (field._getDataField() is IDateDataField)
                    {
                        return definition;
                    }
                    if (field._getDataField() is IStringDataField)
                    {
                        return definition;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses the kind of stock value definition from whether a category encoding was accepted
        /// earlier in the same context. With a category, only the HLOC form is tried. Without one,
        /// the x-paired HLOC form is tried first and the date-plus-volume form second, so a field
        /// list that fits both becomes an x-paired definition.
        /// </summary>
        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition definition = null;
            // This relies on _createCategoryEncodingDefinition having already run, because a
            // category rejected there leaves this null and sends the option down the x-paired and
            // transaction paths.
            if (context._categoryEncodingDefinition != null)
            {
                definition = _createCategoryStockValueEncodingDefinition(option, context._dataSchema);
                if (definition != null)
                {
                    return definition;
                }
            }
            else
            {
                definition = _createXyStockValueEncodingDefinition(option, context._dataSchema);
                if (definition != null)
                {
                    return definition;
                }

                definition = _createTransactionStockValueEncodingDefinition(option, context._dataSchema);
                if (definition != null)
                {
                    return definition;
                }
            }
            return null;
        }

        /// <summary>
        /// Returning null turns off detail encodings for stock charts.
        /// </summary>
        protected override ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null;
        }

        /// <summary>
        /// Builds a legend from the value names when the color option yields such a definition;
        /// otherwise, or when no color option is given, it uses the plot's built-in color legend,
        /// so this hook never returns null.
        /// </summary>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                IValuesNameLegendEncodingDefinition definition = _createColorValuesNameLegendEncodingDefinition(option, context._dataSchema, context._categoryEncodingDefinition, context._valueEncodingDefinitions, context._detailEncodingDefinitions);
                if (definition != null)
                {
                    return _createColorValuesNameEncodingLegendDefinition(context._plotDefinition, definition);
                }
            }
            return new _BuildInColorLegendDefinition(context._plotDefinition);
        }

        /// <summary>
        /// Shape, size and lightness are not supported here; each of these hooks returns null.
        /// </summary>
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

        /// <summary>
        /// Builds an HLOC definition from either a plain field list or an option that names each
        /// price field. For a list, the numeric fields fill high, low, open and close in the order
        /// they appear. For a named option, each role is resolved from its own property.
        /// </summary>
        protected IValueEncodingDefinition _createCategoryStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            if (option is IFieldsValueEncodingOption)
            {
                IFieldsValueEncodingOption fieldsOption = option as IFieldsValueEncodingOption;
                IGenericDataFieldDefinition<INumberDataField> high = null;
                IGenericDataFieldDefinition<INumberDataField> low = null;
                IGenericDataFieldDefinition<INumberDataField> open = null;
                IGenericDataFieldDefinition<INumberDataField> close = null;
                // Each decoded entry is offered to the first empty slot in high, low, open, close
                // order. An entry that does not build as a number field is tried against every
                // remaining empty slot and fails each time, so in effect it is skipped. For
                // example, the list "Date, Hi, Lo, Op, Cl", where Date is not numeric, fills
                // high=Hi, low=Lo, open=Op, close=Cl.
                foreach (string item in _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression(fieldsOption.@field))
                {
                    // The continue after a successful build stops one entry from filling more than
                    // one slot.
                    if (high == null)
                    {
                        high = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (high != null)
                        {
                            continue;
                        }
                    }

                    if (low == null)
                    {
                        low = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (low != null)
                        {
                            continue;
                        }
                    }

                    if (open == null)
                    {
                        open = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (open != null)
                        {
                            continue;
                        }
                    }

                    // The close slot has no continue because it is the last slot. After all four
                    // slots are full, later entries are ignored.
                    if (close == null)
                    {
                        close = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                    }
                }

                // The filter is built before the high/low check, but it is used only when a
                // definition is returned.
                IFilterDefinition filter = null;
                if (fieldsOption.filter != null)
                {
                    filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                }
                // High and low are required for a field list, while open and close may stay null.
                // For example, "Hi, Lo" alone gives a definition with open and close set to null.
                if (high != null && low != null)
                {
                    return new _HlocStockValueEncodingDefinition(high, low, open, close, fieldsOption.excludeNulls, filter);
                }
            }
            else if (option is IStockFieldValueEncodingOption)
            {
                // Unlike the list branch, this one has no null check, so it returns a definition
                // even when some named fields can't be built from the schema.
                IStockFieldValueEncodingOption stockOption = option as IStockFieldValueEncodingOption;
                IGenericDataFieldDefinition<INumberDataField> high = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.high, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> low = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.low, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> open = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.open, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> close = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.close, dataSchema, null);
                IFilterDefinition filter = null;
                if (stockOption.filter != null)
                {
                    filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(stockOption.filter, dataSchema);
                }

                return new _HlocStockValueEncodingDefinition(high, low, open, close, stockOption.excludeNulls, filter);
            }
            return null;
        }

        /// <summary>
        /// Like the category HLOC builder, but each data point also carries its own x field, which
        /// must be a date or string field, because no category encoding exists on this path.
        /// </summary>
        protected IValueEncodingDefinition _createXyStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            if (option is IFieldsValueEncodingOption)
            {
                IFieldsValueEncodingOption fieldsOption = option as IFieldsValueEncodingOption;
                IDataFieldDefinition xDataField = null;
                IGenericDataFieldDefinition<INumberDataField> high = null;
                IGenericDataFieldDefinition<INumberDataField> low = null;
                IGenericDataFieldDefinition<INumberDataField> open = null;
                IGenericDataFieldDefinition<INumberDataField> close = null;
                // Each entry is first offered to x and then, with no continue, to the numeric
                // slots. An entry that builds as x is therefore also tried as high in the same
                // pass.
                foreach (string item in _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression(fieldsOption.@field))
                {
                    // x keeps the first entry that _buildDataFieldDefinition accepts as a date or
                    // string field. Entries of any other type leave it null, and it is tried again
                    // on the next entry.
                    if (xDataField == null)
                    {
                        xDataField = _buildDataFieldDefinition(item, dataSchema, null);
                    }

                    if (high == null)
                    {
                        high = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (high != null)
                        {
                            continue;
                        }
                    }

                    if (low == null)
                    {
                        low = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (low != null)
                        {
                            continue;
                        }
                    }

                    if (open == null)
                    {
                        open = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                        if (open != null)
                        {
                            continue;
                        }
                    }

                    if (close == null)
                    {
                        close = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                    }
                }

                IFilterDefinition filter = null;
                if (fieldsOption.filter != null)
                {
                    filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                }
                // x, high and low are all required, and the x definition takes the option's
                // excludeNulls setting. If any of the three is missing, null is returned, and
                // _createValueEncodingDefinition then tries the transaction form.
                if (xDataField != null && high != null && low != null)
                {
                    return new _XyHlocStockValueEncodingDefinition(new _XFieldEncodingDefinition(xDataField, fieldsOption.excludeNulls, null, null), high, low, open, close, fieldsOption.excludeNulls, filter);
                }
            }
            else if (option is IStockFieldValueEncodingOption)
            {
                IStockFieldValueEncodingOption stockOption = option as IStockFieldValueEncodingOption;
                IGenericDataFieldDefinition<INumberDataField> high = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.high, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> low = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.low, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> open = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.open, dataSchema, null);
                IGenericDataFieldDefinition<INumberDataField> close = _EncodingUtility._buildNumberDataFieldDefinition(stockOption.@field.close, dataSchema, null);
                // An absent x property skips the lookup, and an x that is neither a date nor a
                // string field also gives null. In either case this branch returns null, even when
                // the price fields resolve.
                IDataFieldDefinition x = stockOption.@field.x != null ? _buildDataFieldDefinition(stockOption.@field.x, dataSchema, null) : null;
                if (x != null)
                {
                    _XFieldEncodingDefinition xDefinition = new _XFieldEncodingDefinition(x, stockOption.excludeNulls, null, null);
                    IFilterDefinition filter = null;
                    if (stockOption.filter != null)
                    {
                        filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(stockOption.filter, dataSchema);
                    }

                    return new _XyHlocStockValueEncodingDefinition(xDefinition, high, low, open, close, stockOption.excludeNulls, filter);
                }
            }
            return null;
        }

        /// <summary>
        /// Recognizes a date-plus-volume field list. The first entry that builds as a date field
        /// becomes the date and the first number field after that becomes the volume. Only the
        /// volume, excludeNulls and the filter are passed to the definition. The date only decides
        /// whether a definition is built at all.
        /// </summary>
        protected IValueEncodingDefinition _createTransactionStockValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            if (option is IFieldsValueEncodingOption)
            {
                IFieldsValueEncodingOption fieldsOption = option as IFieldsValueEncodingOption;
                IDataFieldDefinition date = null;
                IGenericDataFieldDefinition<INumberDataField> volume = null;
                // An entry that builds as a date is not tried as the volume, because of the
                // continue. For example, "Day, Vol" gives date=Day and volume=Vol.
                foreach (string item in _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression(fieldsOption.@field))
                {
                    if (date == null)
                    {
                        date = _EncodingUtility._buildDateDataFieldDefinition(item, dataSchema, null);
                        if (date != null)
                        {
                            continue;
                        }
                    }

                    if (volume == null)
                    {
                        volume = _EncodingUtility._buildNumberDataFieldDefinition(item, dataSchema, null);
                    }
                }

                // Both the date and the volume must be found; named stock options do not reach
                // this path and return null.
                if (volume != null && date != null)
                {
                    IFilterDefinition filter = null;
                    if (fieldsOption.filter != null)
                    {
                        filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
                    }
                    return new _TransactionStockValueEncodingDefinition(volume, fieldsOption.excludeNulls, filter);
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps the shared field builder and keeps the result only when it is a date or string
        /// field, which limits the x field to those types.
        /// </summary>
        private IDataFieldDefinition _buildDataFieldDefinition(string field, IDataSchema dataSchema, string label)
        {
            IDataFieldDefinition definition = _EncodingUtility._buildDataFieldDefinition(field, dataSchema, label);
            if (definition != null)
            {
                if (definition._getDataField() is IDateDataField)
                {
                    return definition;
                }
                else if (definition._getDataField() is IStringDataField)
                {
                    return definition;
                }
            }
            return null;
        }

        public _StockEncodingsDefinitionBuilder()
        {
        }
    }

    /// <summary>
    /// Value encoding that groups up to four numeric price fields (high, low, open, close). It
    /// caches a derived identifier and label that are built in that fixed order.
    /// </summary>
    public class _HlocStockValueEncodingDefinition : _BaseValueEncodingDefinition, IHlocStockValueEncodingDefinition, IValueEncodingDefinition, IDimensionEncodingDefinition, IEncodingDefinition
    {
        /// <summary>
        /// Both caches start as null and are filled on first use. The field properties have private
        /// setters, so the cached strings stay valid.
        /// </summary>
        private string _identifier;
        private string _label;

        public _HlocStockValueEncodingDefinition(
            IGenericDataFieldDefinition<INumberDataField> highField,
            IGenericDataFieldDefinition<INumberDataField> lowField,
            IGenericDataFieldDefinition<INumberDataField> openField,
            IGenericDataFieldDefinition<INumberDataField> closeField,
            bool excludeNulls,
            IFilterDefinition filterDefinition) : base(excludeNulls, filterDefinition, null)
        {
            this._identifier = null;
            this._label = null;
            this._highFieldDefinition = highField;
            this._lowFieldDefinition = lowField;
            this._openFieldDefinition = openField;
            this._closeFieldDefinition = closeField;
        }

        public IGenericDataFieldDefinition<INumberDataField> _highFieldDefinition { get; private set; }

        public IGenericDataFieldDefinition<INumberDataField> _lowFieldDefinition { get; private set; }

        public IGenericDataFieldDefinition<INumberDataField> _openFieldDefinition { get; private set; }

        public IGenericDataFieldDefinition<INumberDataField> _closeFieldDefinition { get; private set; }

        /// <summary>
        /// Builds the identifier from the encoding names of the fields that are present, in high,
        /// low, open, close order, joined with "|". For example, if high has the encoding name H,
        /// low has L, and open and close are null, the identifier is "H|L". Null fields are left
        /// out rather than kept as empty places, so the position of a name does not show its role.
        /// </summary>
        public override string _getIdentifier()
        {
            if (this._identifier == null)
            {
                List<string> fields = new List<string>();
                if (this._highFieldDefinition != null)
                {
                    ArrayExtension.push<string>(fields, new string[] { this._highFieldDefinition._getDataField()._getEncodingName() });
                }

                if (this._lowFieldDefinition != null)
                {
                    ArrayExtension.push<string>(fields, new string[] { this._lowFieldDefinition._getDataField()._getEncodingName() });
                }

                if (this._openFieldDefinition != null)
                {
                    ArrayExtension.push<string>(fields, new string[] { this._openFieldDefinition._getDataField()._getEncodingName() });
                }

                if (this._closeFieldDefinition != null)
                {
                    ArrayExtension.push<string>(fields, new string[] { this._closeFieldDefinition._getDataField()._getEncodingName() });
                }

                this._identifier = ArrayExtension.join<string>(fields, "|");
            }
            return this._identifier;
        }

        /// <summary>
        /// Computes the label once and reuses it; later calls return the cached string.
        /// </summary>
        public override string _getLabel()
        {
            if (this._label == null)
            {
                this._label = this._createLabel(this._highFieldDefinition, this._lowFieldDefinition, this._openFieldDefinition, this._closeFieldDefinition);
            }
            return this._label;
        }

        /// <summary>
        /// Joins the labels of the fields that are present with "," in high, low, open, close
        /// order. It reads the instance properties rather than its parameters; _getLabel passes
        /// those same properties, so the result is the same either way.
        /// </summary>
        private string _createLabel(IDataFieldDefinition highField, IDataFieldDefinition lowField, IDataFieldDefinition openField, IDataFieldDefinition closeField)
        {
            List<string> fields = new List<string>();
            if (this._highFieldDefinition != null)
            {
                ArrayExtension.push<string>(fields, new string[] { this._highFieldDefinition._label });
            }
            if (this._lowFieldDefinition != null)
            {
                ArrayExtension.push<string>(fields, new string[] { this._lowFieldDefinition._label });
            }
            if (this._openFieldDefinition != null)
            {
                ArrayExtension.push<string>(fields, new string[] { this._openFieldDefinition._label });
            }
            if (this._closeFieldDefinition != null)
            {
                ArrayExtension.push<string>(fields, new string[] { this._closeFieldDefinition._label });
            }
            return ArrayExtension.join<string>(fields, ",");
        }
    }
}
