/*
 * Turns plot encoding options into a _CartesianEncodingsDefinition by filling an
 * ICartesianEncodingsDefinitionContext step by step and then passing its contents to the
 * definition's constructor. The category is built first because the type of value encoding chosen
 * depends on whether a category exists. Details and values come next, and then the base builder
 * runs. The color override tries a fixed chain of legend kinds and falls back to a built-in
 * legend. Its values-name legend resolves label segments against the category, detail and value
 * definitions already stored in the context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CartesianEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<ICartesianEncodingsDefinition, ICartesianEncodingsDefinitionContext>
    {
        /// <summary>
        /// This is compared with the first normalized segment of a color field to recognise a
        /// values-name color encoding.
        /// </summary>
        protected readonly string _constValuesName = "";

        protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition, IPlotEncodingsOption option, ICartesianEncodingsDefinitionContext context)
        {
            // A missing category option, or a category whose field is null or empty, leaves the
            // category null. A null category switches value creation to the XY path.
            context._categoryEncodingDefinition = option.category == null ? null : _createCategoryEncodingDefinition(option.category, context);


            context._detailEncodingDefinitions = _createEncodingDefinitions(
                option.details,
                context,
                (optn, cntx) => _createDetailEncodingDefinition(optn, cntx)
            );


            // When no values option is given, an empty list is stored instead of null, because the
            // definition reads Count on this list.
            context._valueEncodingDefinitions = option.values != null ? _createValueEncodingDefinitions(option.values, context) : new System.Collections.Generic.List<IValueEncodingDefinition>();

            // The category, detail and value definitions are stored before this call, so the color
            // override, which reads all three from the context, can use them.
            base._buildEncodingDefinitions(plotDefinition, option, context);
        }
        protected override ICartesianEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            return new _CartesianEncodingsDefinitionContext(plotDefinition);
        }

        protected virtual ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return _createSingleFieldDetailEncodingDefinition(option, context._dataSchema);
        }

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(ICartesianEncodingsDefinitionContext context)
        {
            return new _CartesianEncodingsDefinition(
                context._plotDefinition,
                context._categoryEncodingDefinition,
                context._detailEncodingDefinitions,
                context._valueEncodingDefinitions,
                context._colorEncodingDefinition,
                context._shapeEncodingDefinition,
                context._sizeEncodingDefinition,
                context._backgroundColorEncodingDefinition,
                context._lightnessEncodingDefinition,
                context._textEncodingDefinitions,
                context._tooltipEncodingDefinitions,
                context._extendEncodingDefinitions,
                context._filterEncodingDefinition
            );
        }

        protected virtual ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return _createCartesianHierarchicalCategoryEncodingDefinition(
                option,
                context._dataSchema
            );
        }

        /// <summary>
        /// Null options are skipped, and so are options for which no value definition can be built.
        /// The result may therefore be shorter than the input list, or empty.
        /// </summary>
        protected virtual System.Collections.Generic.List<IValueEncodingDefinition> _createValueEncodingDefinitions(System.Collections.Generic.List<IValueEncodingOption> encodingOptions, ICartesianEncodingsDefinitionContext context)
        {
            var encodingDefinitions = new System.Collections.Generic.List<IValueEncodingDefinition>();

            foreach (var encodingOption in encodingOptions)
            {
                {
                    if (encodingOption != null)
                    {
                        var encodingDefinition = _createValueEncodingDefinition(encodingOption, context);
                        if (encodingDefinition != null)
                        {
                            encodingDefinitions.push(encodingDefinition);
                        }
                    }
                }
            }

            return encodingDefinitions;
        }

        /// <summary>
        /// Without a category, an XY value is tried first and then an aggregate value built with a
        /// null aggregate and flag true. With a category, only the aggregate form built with
        /// Aggregate.None and flag false is tried. If these fail, a range option falls through to
        /// the range builders, and anything else yields null.
        /// </summary>
        protected virtual IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition encodingDefinition = null;

            if (context._categoryEncodingDefinition == null)
            {
                encodingDefinition = _createXyValueEncodingDefinition(option, context._dataSchema);
                if (encodingDefinition != null)
                {
                    return encodingDefinition;
                }
                else
                {
                    encodingDefinition = _createAggregateValueEncodingDefinition(option, context._dataSchema, null, true);
                    if (encodingDefinition != null)
                    {
                        return encodingDefinition;
                    }
                }
            }
            else
            {
                encodingDefinition = _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.None, false);
                if (encodingDefinition != null)
                {
                    return encodingDefinition;
                }
            }

            // This is reached only when the earlier attempts returned null, so a range option that
            // also fits an XY or aggregate form never becomes a range definition.
            if (option is IRangeFieldValueEncodingOption)
            {
                return _createRangeValueEncodingDefinition(option as IRangeFieldValueEncodingOption, context._dataSchema);
            }

            return null;
        }

        /// <summary>
        /// A number range is tried before a date range. The result is null if neither fits.
        /// </summary>
        protected IRangeValueEncodingDefinition _createRangeValueEncodingDefinition(IRangeFieldValueEncodingOption option, IDataSchema dataSchema)
        {
            var encodingDefinition = _createNumberRangeValueEncodingDefinition(option, dataSchema);
            if (encodingDefinition != null)
            {
                return encodingDefinition;
            }

            return _createDateRangeValueEncodingDefinition(option, dataSchema);
        }

        /// <summary>
        /// The order is: plugin legend, aggregate bin, values-name, number-field aggregate, then
        /// field aggregate. The first kind that returns a definition wins, so the values-name check
        /// runs before the generic aggregate forms.
        /// </summary>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                var encodingLegendDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
                if (encodingLegendDefinition != null)
                {
                    return encodingLegendDefinition;
                }

                // aggregate bin
                var aggregateBinFieldLegendEncodingDefinition = _createColorAggregateBinFieldLegendEncodingDefinition(option, context._dataSchema);
                if (aggregateBinFieldLegendEncodingDefinition != null)
                {
                    return _createColorAggregateBinFieldEncodingLegendDefinition(context._plotDefinition, aggregateBinFieldLegendEncodingDefinition);
                }

                // values.name
                var valuesNameLegendEncodingDefinition = _createColorValuesNameLegendEncodingDefinition(option, context._dataSchema, context._categoryEncodingDefinition, context._valueEncodingDefinitions, context._detailEncodingDefinitions);
                if (valuesNameLegendEncodingDefinition != null)
                {
                    return _createColorValuesNameEncodingLegendDefinition(context._plotDefinition, valuesNameLegendEncodingDefinition);
                }

                // number field aggregate
                {
                    var aggregateNumberFieldLegendEncodingDefinition = _createColorAggregateNumberFieldLegendEncodingDefinition(option, context._dataSchema);
                    if (aggregateNumberFieldLegendEncodingDefinition != null)
                    {
                        return _createColorAggregateNumberFieldEncodingLegendDefinition(context._plotDefinition, aggregateNumberFieldLegendEncodingDefinition);
                    }
                }

                // field aggregate
                {
                    var aggregateFieldLegendEncodingDefinition = _createColorAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
                    if (aggregateFieldLegendEncodingDefinition != null)
                    {
                        return _createColorAggregateFieldEncodingLegendDefinition(context._plotDefinition, aggregateFieldLegendEncodingDefinition);
                    }
                }
            }

            // This is reached for a null option or when no kind matched, so a color legend is
            // always returned.
            return new _BuildInColorLegendDefinition(context._plotDefinition);
        }

        protected ICartesianHierarchicalCategoryEncodingDefinition _createCartesianHierarchicalCategoryEncodingDefinition(
            ICategoryEncodingOption option,
            IDataSchema dataSchema
            )
        {
            // A null or empty field array means no category, and the context keeps null.
            if (option.field == null || option.field.Length == 0)
            {
                return null;
            }

            var dataFieldDefinitions = _EncodingUtility._buildHierarchicalDataFieldDefinitions(option.field, option.label, dataSchema, true);

            // On all platforms except for iOS, the sorting after grouping should be always executed when onlySortBeforeGrouping is false or undefined,
            // regardless of the existence of detail and category encoding.
            var orderAfterGrouping =
                dataFieldDefinitions.Count > 0 ? _DataUtility._buildSortDefinition(option.sort, dataSchema, dataFieldDefinitions[0]._getDataField()) : null;

            // The single sort built from the first field is moved, not copied. If
            // onlySortBeforeGrouping is true, it goes to the before-grouping slot and the after
            // slot becomes null. If the flag is false or null, it stays after grouping and the
            // before slot is null. With no data field definitions, both slots are null.
            var orderBeforeGrouping = option.onlySortBeforeGrouping == true ? orderAfterGrouping : null;
            orderAfterGrouping = option.onlySortBeforeGrouping == true ? null : orderAfterGrouping;

            IFilterDefinition filter = null;
            if (option.filter != null)
            {
                filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, dataSchema);
            }

            // The date mode is kept only for a category with exactly one field that is an
            // IDateDataField. A category with two fields, or one non-date field, gets null.
            var dateMode = dataFieldDefinitions.Count == 1 && dataFieldDefinitions[0]._getDataField() is IDateDataField ? option.dateMode : null;

            return new _CartesianHierarchicalCategoryEncodingDefinition(dataFieldDefinitions, option.excludeNulls, filter, orderAfterGrouping, orderBeforeGrouping, dateMode);
        }

        /// <summary>
        /// The color field is split into hierarchy segments, and each segment is trimmed and
        /// normalized in place. The result is a values-name legend only when the first segment
        /// equals _constValuesName. Otherwise, or when the field is null, the result is null and
        /// the caller tries the next legend kind.
        /// </summary>
        protected IValuesNameLegendEncodingDefinition _createColorValuesNameLegendEncodingDefinition(
            IColorEncodingOption option,
            IDataSchema dataSchema,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            System.Collections.Generic.List<IValueEncodingDefinition> valueEncodingDefinitions,
            System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions
            )
        {
            if (option.field != null)
            {
                var hierarchyFieldExpressions = _DataFieldDefinitionUtility._decodeFromHierarchicalFieldExpression(option.field);
                for (var i = 0; i < hierarchyFieldExpressions.Count; i++)
                {
                    var fieldExpression = hierarchyFieldExpressions[i];
                    fieldExpression = _EscapedCharacterStringUtility._trim(fieldExpression);
                    hierarchyFieldExpressions[i] = _EscapedCharacterStringUtility._normalize(fieldExpression);
                }

                // The Count check guards the index when the field decodes to no segments.
                if (hierarchyFieldExpressions.Count > 0 && hierarchyFieldExpressions[0] == _constValuesName)
                {
                    hierarchyFieldExpressions.shift();

                    // After shift(), the remaining segments are looked up as label fields. For
                    // segments [a, b], where only b matches a known field, the label list is [b's
                    // field definition].
                    var labelFieldDefinitions = _createLabelFieldDefinitions(hierarchyFieldExpressions, categoryEncodingDefinition, valueEncodingDefinitions, detailEncodingDefinitions);

                    return new _ValuesNameLegendEncodingDefinition(
                        valueEncodingDefinitions,
                        labelFieldDefinitions,
                        _DataUtility._buildSortDefinition(option.sort, dataSchema)
                    );
                }
            }

            return null;
        }

        /// <summary>
        /// Segments with no matching field are dropped, so the label list keeps input order but may
        /// be shorter or empty.
        /// </summary>
        private System.Collections.Generic.List<IDataFieldDefinition> _createLabelFieldDefinitions(
            System.Collections.Generic.List<string> hierarchyFieldExpressions,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            System.Collections.Generic.List<IValueEncodingDefinition> valueEncodingDefinitions,
            System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions)
        {
            var labelFieldDefinitions = new System.Collections.Generic.List<IDataFieldDefinition>();
            foreach (var fieldEncodingName in hierarchyFieldExpressions)
            {
                var fieldDefinition = _findFieldDefinitionByEncodingName(fieldEncodingName, categoryEncodingDefinition, valueEncodingDefinitions, detailEncodingDefinitions);

                if (fieldDefinition != null)
                {
                    labelFieldDefinitions.push(fieldDefinition);
                }
            }
            return labelFieldDefinitions;
        }

        /// <summary>
        /// Details are searched first, so a name shared with a category or X field resolves to the
        /// detail. The category fields are searched only when a category exists. Otherwise the X
        /// data fields of IXyValueEncodingDefinition values are searched. The result is null if
        /// nothing matches.
        /// </summary>
        private IDataFieldDefinition _findFieldDefinitionByEncodingName(
            string encodingName,
            ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition,
            System.Collections.Generic.List<IValueEncodingDefinition> valueEncodingDefinitions,
            System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions)
        {
            foreach (var detailEncodingDefinition in detailEncodingDefinitions)
            {
                var fieldDefinition = detailEncodingDefinition._dataFieldDefinition;
                if (encodingName == fieldDefinition._getDataField()._getEncodingName())
                {
                    return fieldDefinition;
                }
            }

            // With a category present, X fields of value encodings are never consulted, even if no
            // category field matches.
            if (categoryEncodingDefinition != null)
            {
                foreach (var fieldDefinition in categoryEncodingDefinition._dataFieldDefinitions)
                {
                    if (encodingName == fieldDefinition._getDataField()._getEncodingName())
                    {
                        return fieldDefinition;
                    }
                }
            }
            else
            {
                foreach (var valueEncodingDefinition in valueEncodingDefinitions)
                {
                    if (valueEncodingDefinition is IXyValueEncodingDefinition)
                    {
                        var xFieldDefinition = (valueEncodingDefinition as IXyValueEncodingDefinition)._getXFieldEncodingDefinition();
                        {
                            // Each step of the chain is null-checked, so a value encoding without
                            // an X field, or an X field without a data field definition, is
                            // skipped.
                            if (xFieldDefinition != null)
                            {
                                if (xFieldDefinition._getXDataFieldDefinition() != null)
                                {
                                    if (encodingName == xFieldDefinition._getXDataFieldDefinition()._getDataField()._getEncodingName())
                                    {
                                        return xFieldDefinition._getXDataFieldDefinition();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected IValuesNameEncodingLegendDefinition _createColorValuesNameEncodingLegendDefinition(IPlotDefinition plotDefinition, IValuesNameLegendEncodingDefinition encodingDefinition)
        {
            return new _ValuesNameEncodingLegendDefinition(plotDefinition, encodingDefinition);
        }
    }
}
