/*
 * Turns a plot's encoding options into encoding definitions. _buildEncodingsDefinition asks a
 * subclass for a context, fills that context with one definition per encoding channel, and then
 * asks the subclass to wrap the filled context into the result. Legend channels (color, shape,
 * size, background color, lightness) first offer their option to the built-in plugin legend
 * builders and then fall back to field-based builders tried in a fixed order. List channels (text,
 * tooltip, extend) pass each option through a per-item callback and keep only the non-null
 * results. Field expressions are split into segments, and strict mode turns unsupported segment
 * counts into an OptionError.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for encoding builders that share one build flow. The two type parameters let a subclass
    /// choose its own context and result types. Every step here reads the context's _plotDefinition
    /// and _dataSchema and writes its channel slots, so a subclass's context must supply both
    /// before building starts.
    /// </summary>
    public abstract class _BaseEncodingsDefinitionBuilder<
        TEncodingsDefinition,
        TEncodingsDefinitionContext> where
            TEncodingsDefinition : IEncodingsDefinition where
            TEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        /// <summary>
        /// Called once per build, before any channel is built. The returned context must already
        /// carry the plot definition and data schema that the channel builders read.
        /// </summary>
        protected abstract TEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition);
        /// <summary>
        /// Called last, after every channel slot on the context has been assigned, so it can read
        /// the finished definitions.
        /// </summary>
        protected abstract TEncodingsDefinition _createEncodingsDefinition(TEncodingsDefinitionContext context);

        /// <summary>
        /// Entry point. The three steps must run in this order: the channel builders write into the
        /// context and the final factory reads from it, so calling _createEncodingsDefinition first
        /// would see empty slots.
        /// </summary>
        public TEncodingsDefinition _buildEncodingsDefinition(
            IPlotDefinition plotDefinition, IPlotEncodingsOption option)
        {
            var context = _createEncodingsDefinitionContext(plotDefinition);
            this._buildEncodingDefinitions(plotDefinition, option, context);
            return _createEncodingsDefinition(context);
        }

        /// <summary>
        /// Fills each context slot from the matching member of option. A single channel whose
        /// option is absent gets null, and text, tooltip and extend get empty lists. Option itself
        /// is dereferenced directly, so a null option throws NullReferenceException. An override
        /// can call this method first and then set any extra slots of its own.
        /// </summary>
        protected virtual void _buildEncodingDefinitions(
            IPlotDefinition plotDefinition, IPlotEncodingsOption option, TEncodingsDefinitionContext context)
        {
            // Each single channel goes through a virtual builder, so an override of one builder
            // changes only that slot.
            context._colorEncodingDefinition =
                this._createColorEncodingDefinition(option.color, context);
            context._shapeEncodingDefinition =
                this._createShapeEncodingDefinition(option.shape, context);
            context._sizeEncodingDefinition =
                this._createSizeEncodingDefinition(option.size, context);
            context._backgroundColorEncodingDefinition =
                this._createBackgroundColorEncodingDefinition(option.backgroundColor, context);
            context._lightnessEncodingDefinition =
                this._createLightnessEncodingDefinition(option.lightness, context);
            // Text, tooltip and extend all use the same list helper. Each lambda forwards to the
            // per-item builder, so a subclass that overrides _createTextEncodingDefinition or
            // _createTooltipEncodingDefinition changes what lands here.
            context._textEncodingDefinitions =
                this._createEncodingDefinitions<GrapeCity.DataVisualization.Options.IContentEncodingOption, IAggregateContentEncodingDefinition>(
                    option.text, context,
                    (textOption, textContext) => this._createTextEncodingDefinition(textOption, textContext));
            context._tooltipEncodingDefinitions =
                this._createEncodingDefinitions<GrapeCity.DataVisualization.Options.IContentEncodingOption, IAggregateContentEncodingDefinition>(
                    option.tooltip, context,
                    (tooltipOption, tooltipContext) => this._createTooltipEncodingDefinition(tooltipOption, tooltipContext));
            context._extendEncodingDefinitions =
                this._createEncodingDefinitions<GrapeCity.DataVisualization.Options.IContentEncodingOption, IAggregateContentEncodingDefinition>(
                    option.extend, context,
                    (extendOption, extendContext) => this._createExtendEncodingDefinition(extendOption, extendContext));
            // The filter slot is always assigned whatever the shared filter builder returns for
            // option.filter.
            context._filterEncodingDefinition =
                this._createFilterEncodingDefinition(option.filter, context);
        }

        /// <summary>
        /// Tries sources in priority order and returns the first hit: a plugin legend, then a
        /// numeric field, then a binned field, then any data field. A numeric color field therefore
        /// gets a number legend, and the generic itemized legend is reached only when both the
        /// number builder and the bin builder return null. A null option or no match yields null,
        /// which leaves the color slot empty.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createColorEncodingDefinition(
            GrapeCity.DataVisualization.Options.IColorEncodingOption option, TEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                // Plugins come before every built-in form, so a matching plugin legend replaces
                // the field-based one entirely.
                var definitionFromPlugins = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
                if (definitionFromPlugins != null)
                {
                    return definitionFromPlugins;
                }

                // The number form is built first. A non-null result ends the chain even if the
                // field could also be binned or itemized.
                var numberFieldDefinition = _createColorAggregateNumberFieldLegendEncodingDefinition(option, context._dataSchema);
                if (numberFieldDefinition != null)
                {
                    return _createColorAggregateNumberFieldEncodingLegendDefinition(
                        context._plotDefinition, numberFieldDefinition);
                }

                // Reached only when the number builder returned null for this field.
                var binDefinition = _createColorAggregateBinFieldLegendEncodingDefinition(option, context._dataSchema);
                if (binDefinition != null)
                {
                    return _createColorAggregateBinFieldEncodingLegendDefinition(
                        context._plotDefinition, binDefinition);
                }

                // Last fallback. A field backed by an INullDataField comes back null here, so no
                // color legend is produced.
                var fieldDefinition = _createColorAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
                if (fieldDefinition != null)
                {
                    return _createColorAggregateFieldEncodingLegendDefinition(
                        context._plotDefinition, fieldDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Shape has two sources: a plugin legend, then an itemized legend over a plain data field.
        /// A null option, or a field that resolves to an INullDataField, gives no legend.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createShapeEncodingDefinition(
            GrapeCity.DataVisualization.Options.IShapeEncodingOption option, TEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                var definitionFromPlugins = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
                if (definitionFromPlugins != null)
                {
                    return definitionFromPlugins;
                }

                var fieldDefinition = _createShapeAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
                if (fieldDefinition != null)
                {
                    return _createShapeAggregateFieldEncodingLegendDefinition(
                        context._plotDefinition, fieldDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Size tries the binned form before the numeric one, the reverse of the color order. A
        /// field that the bin builder accepts becomes a bin legend, and the number-range builder is
        /// never reached for it.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createSizeEncodingDefinition(
            GrapeCity.DataVisualization.Options.ISizeEncodingOption option, TEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                var definitionFromPlugins = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
                if (definitionFromPlugins != null)
                {
                    return definitionFromPlugins;
                }

                // A non-null bin result short-circuits the number-range attempt below.
                var binDefinition = _createSizeAggregateBinFieldLegendEncodingDefinition(option, context._dataSchema);
                if (binDefinition != null)
                {
                    return _createSizeAggregateBinFieldEncodingLegendDefinition(
                        context._plotDefinition, binDefinition);
                }

                // Only runs when binning returned null. The number result is wrapped as a range
                // legend, not as a color-style number legend.
                var numberFieldDefinition = _createSizeRangeAggregateNumberFieldLegendEncodingDefinition(option, context._dataSchema);
                if (numberFieldDefinition != null)
                {
                    return _createSizeRangeAggregateNumberFieldEncodingLegendDefinition(
                        context._plotDefinition, numberFieldDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Background color follows the same pattern as shape: a plugin legend first, then an
        /// itemized legend tagged with LegendType.BackgroundColor.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(
            GrapeCity.DataVisualization.Options.IBackgroundColorEncodingOption option, TEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                var definitionFromPlugins = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
                if (definitionFromPlugins != null)
                {
                    return definitionFromPlugins;
                }

                var fieldDefinition =
                    _createBackgroundColorAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
                if (fieldDefinition != null)
                {
                    return _createBackgroundColorAggregateFieldEncodingLegendDefinition(
                        context._plotDefinition, fieldDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Lightness has no built-in field form. Its legend comes only from the plugin builders, so
        /// without a matching plugin the slot stays null.
        /// </summary>
        protected virtual IEncodingLegendDefinition _createLightnessEncodingDefinition(
            GrapeCity.DataVisualization.Options.ILightnessEncodingOption option, TEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                return _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
            }

            return null;
        }

        /// <summary>
        /// Text and tooltip are virtual so a subclass can change how each item is built. Both
        /// default to the shared content builder with the context's data schema.
        /// </summary>
        protected virtual IAggregateContentEncodingDefinition _createTextEncodingDefinition(
            GrapeCity.DataVisualization.Options.IContentEncodingOption option, TEncodingsDefinitionContext context)
        {
            return _createAggregateContentEncodingDefinition(option, context._dataSchema);
        }

        protected virtual IAggregateContentEncodingDefinition _createTooltipEncodingDefinition(
            GrapeCity.DataVisualization.Options.IContentEncodingOption option,
            TEncodingsDefinitionContext context)
        {
            return _createAggregateContentEncodingDefinition(option, context._dataSchema);
        }

        /// <summary>
        /// Unlike text and tooltip, this is not virtual, so extend items always use the shared
        /// content builder.
        /// </summary>
        protected IAggregateContentEncodingDefinition _createExtendEncodingDefinition(
            GrapeCity.DataVisualization.Options.IContentEncodingOption option, TEncodingsDefinitionContext context)
        {
            return _createAggregateContentEncodingDefinition(option, context._dataSchema);
        }

        /// <summary>
        /// Forwards to _createFilterDefinition with the context's schema.
        /// </summary>
        protected IFilterDefinition _createFilterEncodingDefinition(
            GrapeCity.DataVisualization.Options.IFilterEncodingOption option,
            TEncodingsDefinitionContext context)
        {
            return _createFilterDefinition(option, context._dataSchema);
        }

        /// <summary>
        /// Builds a content definition from the first dot-separated segment of a string field; a
        /// non-string field yields null. Labels are split on the same separator and matched by
        /// position, so label "Sales.Extra" with field "amount.x" gives the label "Sales" to
        /// "amount". A missing aggregate becomes Aggregate.None, and the alias is passed through
        /// unchanged.
        /// </summary>
        protected IAggregateContentEncodingDefinition _createAggregateContentEncodingDefinition(
            GrapeCity.DataVisualization.Options.IContentEncodingOption option, IDataSchema dataSchema)
        {
            if (Functions.TypeOf(option.field) == DataValueType.String)
            {
                // Fields go through _EscapedCharacterStringUtility._split, while labels use a
                // plain split on the same dot.
                var fields = _EscapedCharacterStringUtility._split((string)option.field, ".");
                var labels = option.label != null ? option.label.split(".") : new List<string>();

                // In strict mode a multi-segment field such as "a.b" throws OptionError with
                // FieldExpressionIsNotSupported. Outside strict mode the extra segments are
                // ignored and only "a" is used.
                bool? strictMode = this._getOptionStrictMode(option);
                if (strictMode != null)
                {
                    if (strictMode == true && fields.Count > 1)
                    {
                        throw new OptionError(ErrorCode.FieldExpressionIsNotSupported, option.field);
                    }
                }

                // When the split is empty, or _buildDataFieldDefinition returns null, the method
                // falls through and returns null.
                if (fields.Count > 0)
                {
                    var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                        fields.get(0),
                        dataSchema,
                        labels.Count > 0 ? labels.get(0) : null);
                    if (fieldDefinition != null)
                    {
                        // Each item pairs one resolved field with its aggregate and alias. Callers
                        // receive these one at a time through the list helper.
                        return new _AggregateContentEncodingDefinition(
                            fieldDefinition,
                            _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(
                                option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                            option.alias);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Every filter in this class, channel-level or per-value, goes through the same default
        /// filter builder instance.
        /// </summary>
        protected IFilterDefinition _createFilterDefinition(
            GrapeCity.DataVisualization.Options.IFilterEncodingOption option, IDataSchema dataSchema)
        {
            return _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option, dataSchema);
        }

        /// <summary>
        /// Builds a value definition only for options that implement IFieldsValueEncodingOption;
        /// any other value option yields null. The first dot-separated segment is the field. The
        /// option's own aggregate wins over defaultAggregate, which may itself be null. isXyValue
        /// only widens the strict-mode limit from one segment to two.
        /// </summary>
        protected IAggregateValueEncodingDefinition _createAggregateValueEncodingDefinition(
            GrapeCity.DataVisualization.Options.IValueEncodingOption option, IDataSchema dataSchema,
            Aggregate? defaultAggregate, bool isXyValue)
        {
            if (option is IFieldsValueEncodingOption)
            {
                var fieldsValueEncodingOption = option as IFieldsValueEncodingOption;
                // The field is split with the escaped-character splitter and labels with a plain
                // split, both on ".".
                var fields = _EscapedCharacterStringUtility._split(fieldsValueEncodingOption.field, ".");
                var sort = fieldsValueEncodingOption.sort;
                var labels = fieldsValueEncodingOption.label != null ?
                    fieldsValueEncodingOption.label.split(".") : new List<string>();

                bool? strictMode = this._getOptionStrictMode(option);
                if (strictMode != null)
                {
                    if (strictMode == true)
                    {
                        // Strict limits: zero segments always throw, and more than one throws
                        // unless isXyValue allows two. With isXyValue true, "x.y" passes but
                        // "x.y.z" throws; with it false, "x.y" throws.
                        if (fields.Count == 0 || fields.Count > (isXyValue ? 2 : 1))
                        {
                            throw new OptionError(ErrorCode.FieldExpressionIsNotSupported, fieldsValueEncodingOption.field);
                        }
                    }
                }

                if (fields.Count > 0)
                {
                    var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                        fields.get(0),
                        dataSchema,
                        labels.Count > 0 ? labels.get(0) : null);
                    if (fieldDefinition != null)
                    {
                        // The resolved aggregate also feeds the sort builder, so a sort sees the
                        // same aggregate as the definition it belongs to.
                        var aggregate = fieldsValueEncodingOption.aggregate != null ?
                            fieldsValueEncodingOption.aggregate : defaultAggregate;
                        ISortDefinition sortDefinition = null;
                        // Only the first sort entry is used; any further entries are ignored.
                        if (sort != null && sort.Count > 0)
                        {
                            sortDefinition = _EncodingUtility._buildSortDefinition(
                                sort.get(0),
                                dataSchema,
                                fieldDefinition._getFieldName(),
                                aggregate);
                        }
                        IFilterDefinition filterDefinition = null;
                        // A filter on the option is built against the same schema. Without one,
                        // the definition carries a null filter.
                        if (fieldsValueEncodingOption.filter != null)
                        {
                            filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder
                                ._buildFilterDefinition(fieldsValueEncodingOption.filter, dataSchema);
                        }
                        return new _AggregateValueEncodingDefinition(
                            fieldDefinition,
                            aggregate,
                            fieldsValueEncodingOption.excludeNulls,
                            filterDefinition,
                            sortDefinition);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an x/y pair from a comma-separated field such as "lon,lat". Unlike the
        /// dot-separated builders, this one needs at least two segments: a single field returns
        /// null outside strict mode. In strict mode, zero segments or more than two throw. Labels
        /// and sort entries are matched by position, with index 0 for x and index 1 for y.
        /// </summary>
        protected IValueEncodingDefinition _createXyValueEncodingDefinition(
            GrapeCity.DataVisualization.Options.IValueEncodingOption option, IDataSchema dataSchema)
        {
            if (option is IFieldsValueEncodingOption)
            {
                var fieldsValueEncodingOption = option as IFieldsValueEncodingOption;
                // The separator here is "," rather than the "." used by the other field builders.
                var fields = _EscapedCharacterStringUtility._split(fieldsValueEncodingOption.field, ",");
                var sort = fieldsValueEncodingOption.sort;
                var labels = fieldsValueEncodingOption.label != null ?
                    fieldsValueEncodingOption.label.split(",") : new List<string>();

                bool? strictMode = this._getOptionStrictMode(option);
                if (strictMode != null)
                {
                    if (strictMode == true)
                    {
                        if (fields.Count == 0 || fields.Count > 2)
                        {
                            throw new OptionError(ErrorCode.FieldExpressionIsNotSupported, fieldsValueEncodingOption.field);
                        }
                    }
                }

                // Both segments are required. A third segment can get past only outside strict
                // mode, and it is then ignored.
                if (fields.Count > 1)
                {
                    var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                            fields.get(0),
                            dataSchema,
                            labels.Count > 0 ? labels.get(0) : null);
                    if (fieldDefinition != null)
                    {
                        ISortDefinition sortDefinition = null;
                        if (sort != null && sort.Count > 0)
                        {
                            // The x sort is built with a null aggregate, so it ignores
                            // aggregation.
                            sortDefinition = _EncodingUtility._buildSortDefinition(
                                sort.get(0),
                                dataSchema,
                                fieldDefinition._getFieldName(),
                                null);
                        }
                        // One filter is built and passed both to the x field definition and to the
                        // pair, so x and y share the same filtering.
                        IFilterDefinition filterDefinition = null;
                        if (fieldsValueEncodingOption.filter != null)
                        {
                            filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder
                                ._buildFilterDefinition(fieldsValueEncodingOption.filter, dataSchema);
                        }

                        // x is wrapped with its sort, filter and null handling before y is
                        // resolved. If y then fails to resolve, the method still returns null.
                        var xFieldDefinition = new _XFieldEncodingDefinition(
                            fieldDefinition, fieldsValueEncodingOption.excludeNulls,
                            filterDefinition,
                            sortDefinition);
                        var yFieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                            fields.get(1),
                            dataSchema,
                            labels.Count > 1 ? labels.get(1) : null);
                        if (yFieldDefinition != null)
                        {
                            ISortDefinition ySortDefinition = null;
                            // The y sort comes from the second sort entry; with only one entry, y
                            // stays unsorted.
                            if (sort != null && sort.Count > 1)
                            {
                                ySortDefinition = _EncodingUtility._buildSortDefinition(
                                    sort.get(1),
                                    dataSchema,
                                    yFieldDefinition._getFieldName(),
                                    null);
                            }
                            return new _XyValueEncodingDefinition(
                                xFieldDefinition, yFieldDefinition, fieldsValueEncodingOption.excludeNulls, filterDefinition, ySortDefinition);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Needs both a lower and an upper number field. If either bound is missing or fails to
        /// resolve, the result is null. When a label object exists, the labels always form a
        /// two-item list [lower, upper], so each bound takes its own label, which may itself be
        /// null. The aggregate is passed through without a default.
        /// </summary>
        protected IRangeValueEncodingDefinition _createNumberRangeValueEncodingDefinition(
            GrapeCity.DataVisualization.Options.IRangeFieldValueEncodingOption option, IDataSchema dataSchema)
        {
            var labels = option.label == null ?
                new List<string>() :
                new List<string>(new string[] { option.label.lower, option.label.upper });

            // Each bound is resolved on its own, so one missing bound does not stop the other from
            // being built. The lower != null && upper != null check then discards a half-built
            // pair.
            var lower = option.field.lower != null ? _EncodingUtility._buildNumberDataFieldDefinition(
                option.field.lower, dataSchema, labels.Count > 0 ? labels.get(0) : null) : null;
            var upper = option.field.upper != null ? _EncodingUtility._buildNumberDataFieldDefinition(
                option.field.upper, dataSchema, labels.Count > 1 ? labels.get(1) : null) : null;
            if (lower != null && upper != null)
            {
                IFilterDefinition filterDefinition = null;
                if (option.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder
                        ._buildFilterDefinition(option.filter, dataSchema);
                }

                return new _NumberRangeValueEncodingDefinition(
                    lower,
                    upper,
                    option.aggregate,
                    option.excludeNulls, filterDefinition);
            }

            return null;
        }

        /// <summary>
        /// Same structure as the number range builder, but each bound is resolved through
        /// _buildDateDataFieldDefinition and the result is a date range definition.
        /// </summary>
        protected IRangeValueEncodingDefinition _createDateRangeValueEncodingDefinition(
            GrapeCity.DataVisualization.Options.IRangeFieldValueEncodingOption option, IDataSchema dataSchema)
        {
            var labels = option.label == null ?
                new List<string>() :
                new List<string>(new string[] { option.label.lower, option.label.upper });

            var lower = option.field.lower != null ? _EncodingUtility._buildDateDataFieldDefinition(
                option.field.lower, dataSchema, labels.Count > 0 ? labels.get(0) : null) : null;
            var upper = option.field.upper != null ? _EncodingUtility._buildDateDataFieldDefinition(
                option.field.upper, dataSchema, labels.Count > 1 ? labels.get(1) : null) : null;
            if (lower != null && upper != null)
            {
                IFilterDefinition filterDefinition = null;
                if (option.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder
                        ._buildFilterDefinition(option.filter, dataSchema);
                }

                return new _DateRangeValueEncodingDefinition(
                    lower,
                    upper,
                    option.aggregate,
                    option.excludeNulls, filterDefinition);
            }

            return null;
        }

        /// <summary>
        /// Builds a detail definition over the first dot-separated segment of option.field,
        /// returning null when the field is absent. The sort is built before the split and is given
        /// the whole field string, so for "region.city" the sort is keyed to "region.city" while
        /// the definition uses "region". Grouping and null exclusion come straight from the option.
        /// </summary>
        protected ISingleFieldDetailEncodingDefinition _createSingleFieldDetailEncodingDefinition(
            GrapeCity.DataVisualization.Options.IDetailEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            // Only the first segment and the first label are used; later segments are not
            // resolved.
            var fields = _EscapedCharacterStringUtility._split(option.field, ".");
            var labels = option.label != null ? option.label.split(".") : new List<string>();
            if (fields.Count > 0)
            {
                var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                fields.get(0),
                dataSchema,
                labels.Count > 0 ? labels.get(0) : null);
                if (fieldDefinition != null)
                {
                    return new _SingleFieldDetailEncodingDefinition(
                        fieldDefinition,
                        option.group,
                        option.excludeNulls,
                        sortDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Decodes option.field as a hierarchy of field names. Fields that resolve are kept in
        /// their original order, and the rest are dropped; if none resolve, the result is null. The
        /// sort is keyed to the first kept field's name, not to the raw expression.
        /// </summary>
        protected IHierarchicalFieldsDetailEncodingDefinition _createHierarchicalFieldDetailEncodingDefinition(
            GrapeCity.DataVisualization.Options.IDetailEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var dataFieldDefinitions = new List<IDataFieldDefinition>();
            // A field that fails to resolve is skipped without an error, so "a/b/c" with an
            // unknown b keeps only a and c.
            foreach (var field in _DataFieldDefinitionUtility._decodeFromHierarchicalFieldExpression(option.field))
            {
                var dataField = _EncodingUtility._buildDataFieldDefinition(field, dataSchema, null);
                if (dataField != null)
                {
                    dataFieldDefinitions.push(dataField);
                }
            }
            if (dataFieldDefinitions.Count > 0)
            {
                var sortDefinition = _EncodingUtility._buildSortDefinition(
                    option.sort, dataSchema, dataFieldDefinitions.get(0)._getFieldName(), null);
                ISortDefinition sortDefinitionBeforeGrouping = null;
                ISortDefinition sortDefinitionAfterGrouping = null;
                // The single sort goes into only one of the two slots, chosen by
                // onlySortBeforeGrouping, and the other slot stays null. With no sort, both slots
                // stay null.
                if (sortDefinition != null)
                {
                    if (option.onlySortBeforeGrouping)
                    {
                        sortDefinitionAfterGrouping = sortDefinition;
                    }
                    else
                    {
                        sortDefinitionBeforeGrouping = sortDefinition;
                    }
                }

                return new _HierarchicalFieldsDetailEncodingDefinition(
                    dataFieldDefinitions,
                    sortDefinitionBeforeGrouping,
                    sortDefinitionAfterGrouping);
            }

            return null;
        }

        /// <summary>
        /// Numeric color legend source. The whole field string is used as-is for both the sort and
        /// the number field, with no segment split. A missing aggregate becomes Aggregate.None.
        /// </summary>
        protected IAggregateNumberFieldLegendEncodingDefinition _createColorAggregateNumberFieldLegendEncodingDefinition(
            GrapeCity.DataVisualization.Options.IColorEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            // The sort is built even when the number field later fails to resolve, but it is then
            // discarded along with the null result.
            var sortDefinition = _EncodingUtility._buildSortDefinition(
                 option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildNumberDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                return new _AggregateNumberFieldLegendEncodingDefinition(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Itemized color source. A resolved field backed by an INullDataField gives null rather
        /// than a legend, and that ends the color chain with no legend.
        /// </summary>
        protected IAggregateFieldLegendEncodingDefinition _createColorAggregateFieldLegendEncodingDefinition(GrapeCity.DataVisualization.Options.IColorEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                // Checked after the null test because _getDataField is called on the resolved
                // definition.
                if (fieldDefinition._getDataField() is INullDataField)
                {
                    return null;
                }

                return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Same checks as the color field builder, applied to background color options.
        /// </summary>
        protected IAggregateFieldLegendEncodingDefinition _createBackgroundColorAggregateFieldLegendEncodingDefinition(GrapeCity.DataVisualization.Options.IBackgroundColorEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                 option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                if (fieldDefinition._getDataField() is INullDataField)
                {
                    return null;
                }

                return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Same checks as the color field builder, applied to shape options.
        /// </summary>
        protected IAggregateFieldLegendEncodingDefinition _createShapeAggregateFieldLegendEncodingDefinition(
            GrapeCity.DataVisualization.Options.IShapeEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                if (fieldDefinition._getDataField() is INullDataField)
                {
                    return null;
                }

                return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Binned color source. The field string is handed to the bin field builder, and a null
        /// result lets the color chain move on to the plain field form.
        /// </summary>
        protected IAggregateBinFieldLegendEncodingDefinition _createColorAggregateBinFieldLegendEncodingDefinition(
            GrapeCity.DataVisualization.Options.IColorEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildBinDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                return new _AggregateBinFieldLegendEncodingDefinition(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Size counterpart of the bin builder. It runs first in the size chain, so only its null
        /// result lets the number-range form run.
        /// </summary>
        protected IAggregateBinFieldLegendEncodingDefinition _createSizeAggregateBinFieldLegendEncodingDefinition(
            GrapeCity.DataVisualization.Options.ISizeEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildBinDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                return new _AggregateBinFieldLegendEncodingDefinition(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Same logic as the numeric color builder but for a size option. Its result feeds the
        /// range legend rather than a color legend.
        /// </summary>
        protected IAggregateNumberFieldLegendEncodingDefinition _createSizeRangeAggregateNumberFieldLegendEncodingDefinition(
            GrapeCity.DataVisualization.Options.ISizeEncodingOption option, IDataSchema dataSchema)
        {
            if (option.field == null)
            {
                return null;
            }

            var sortDefinition = _EncodingUtility._buildSortDefinition(
                option.sort, dataSchema, option.field, null);
            var fieldDefinition = _EncodingUtility._buildNumberDataFieldDefinition(
                option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                return new _AggregateNumberFieldLegendEncodingDefinition(
                    fieldDefinition,
                    _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.Aggregate>(option.aggregate, GrapeCity.DataVisualization.Options.Aggregate.None),
                    sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// Wraps a numeric color definition in a legend tagged LegendType.Color with
        /// LegendVisualType.CategoricalColor.
        /// </summary>
        protected IAggregateNumberFieldEncodingLegendDefinition _createColorAggregateNumberFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _ColorAggregateNumberFieldEncodingLegendDefinition(
                plotDefinition, LegendType.Color, LegendVisualType.CategoricalColor, encodingDefinition);
        }

        /// <summary>
        /// Bin legends for color and size share one class and differ only in the LegendType passed.
        /// </summary>
        protected IAggregateBinFieldEncodingLegendDefinition _createColorAggregateBinFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateBinFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _AggregateBinFieldEncodingLegendDefinition(
                plotDefinition, LegendType.Color, encodingDefinition);
        }

        /// <summary>
        /// Color, background color and shape field legends all use the itemized single-field legend
        /// class. The LegendType argument is the only difference between them.
        /// </summary>
        protected IAggregateFieldEncodingLegendDefinition _createColorAggregateFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _ItemizedSingleDataFieldLegendEncodingDefinition(
                plotDefinition, LegendType.Color, encodingDefinition);
        }

        protected IAggregateFieldEncodingLegendDefinition _createBackgroundColorAggregateFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _ItemizedSingleDataFieldLegendEncodingDefinition(
                plotDefinition, LegendType.BackgroundColor, encodingDefinition);
        }

        protected IAggregateFieldEncodingLegendDefinition _createShapeAggregateFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _ItemizedSingleDataFieldLegendEncodingDefinition(
                plotDefinition, LegendType.Shape, encodingDefinition);
        }

        protected IAggregateBinFieldEncodingLegendDefinition _createSizeAggregateBinFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateBinFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _AggregateBinFieldEncodingLegendDefinition(
                plotDefinition, LegendType.Size, encodingDefinition);
        }

        /// <summary>
        /// The size range legend takes no LegendType argument; its class receives only the plot and
        /// the number definition.
        /// </summary>
        protected IRangeAggregateNumberFieldEncodingLegendDefinition _createSizeRangeAggregateNumberFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _RangeAggregateNumberFieldEncodingLegendDefinition(
                plotDefinition, encodingDefinition);
        }

        /// <summary>
        /// Maps a list of options through callback, keeping their order. A null list gives an empty
        /// list, null options are skipped without calling the callback, and null results are
        /// dropped. For [a, null, b] where b's callback returns null, the result holds only a's
        /// definition. The method never returns null.
        /// </summary>
        protected List<TEncodingDefinition> _createEncodingDefinitions<TOption, TEncodingDefinition>(
            List<TOption> encodingOptions, TEncodingsDefinitionContext context,
            IEncodingDefinitionBuilderCallback<TOption, TEncodingsDefinitionContext, TEncodingDefinition> callback)
            where TOption : GrapeCity.DataVisualization.Options.IOption
            where TEncodingDefinition : IEncodingDefinition
        {
            // A fresh list per call, so each context slot owns its own list.
            var encodingDefinitions = new List<TEncodingDefinition>();
            if (encodingOptions != null)
            {
                foreach (var encodingOption in encodingOptions)
                {
                    if (encodingOption != null)
                    {
                        var definition = callback(encodingOption, context);
                        if (definition != null)
                        {
                            encodingDefinitions.push(definition);
                        }
                    }
                }
            }
            return encodingDefinitions;
        }

        /// <summary>
        /// Reports strict mode as a plain bool. It is true only when the option implements
        /// IOptionStrictMode and its _strictMode is set to true; an unset value or an option
        /// without the interface counts as non-strict.
        /// </summary>
        protected bool _getOptionStrictMode(GrapeCity.DataVisualization.Options.IEncodingOption option)
        {
            bool result = false;
            if (option is IOptionStrictMode)
            {
                IOptionStrictMode strictModeOption = option as IOptionStrictMode;
                bool? strictMode = strictModeOption._strictMode;
                if (strictMode != null)
                {
                    result = strictMode.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up a legend through the built-in builder collection, passing both the plugins
        /// listed in the plot area option and the plot definition's plugin collection. A null
        /// result tells callers to fall back to their own field-based forms.
        /// </summary>
        protected IEncodingLegendDefinition _createEncodingLegendDefinitionFromPlugins(
            IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IEncodingOption option)
        {
            return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(
                plotDefinition, option,
                plotDefinition._getPlotAreaOption().plugins, plotDefinition._pluginCollection);
        }
    }
}
