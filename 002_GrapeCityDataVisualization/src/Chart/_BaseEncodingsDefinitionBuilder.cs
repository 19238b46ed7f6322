/*
 * Turns a plot's encoding options into one encodings definition. _buildEncodingsDefinition gets a
 * context from a subclass hook, fills its slots in _buildEncodingDefinitions, and then passes the
 * filled context to a second hook that builds the result. Color, shape, size and background color
 * try plugin legend builders first, then fall back through a fixed chain of field-based legend
 * definitions. Text, tooltip and extend lists go through _createEncodingDefinitions, which skips
 * null options and null results. The other protected helpers parse field-list expressions,
 * semicolon-separated labels, sort and filter options into value, range and detail definitions,
 * and throw OptionError when strict mode rejects the field count.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Base for encodings builders. The context type holds the plot definition and data schema that
	/// the creators read, and it receives every built definition before the final definition is
	/// made from it.
	/// </summary>
	public abstract class _BaseEncodingsDefinitionBuilder<TEncodingsDefinition, TEncodingsDefinitionContext>
		where TEncodingsDefinition : class, IEncodingsDefinition
		where TEncodingsDefinitionContext : class, IEncodingsDefinitionContext
	{
		/// <summary>
		/// The order of the three steps is required: the context must exist before its slots are
		/// filled, and the final definition is created from the context only after every slot is
		/// set. The option parameter must be non-null, because its members are read directly.
		/// </summary>
		public TEncodingsDefinition _buildEncodingsDefinition(
			IPlotDefinition plotDefinition, IPlotEncodingsOption option)
		{
			var context = _createEncodingsDefinitionContext(plotDefinition);

			_buildEncodingDefinitions(plotDefinition, option, context);

			return _createEncodingsDefinition(context);
		}

		/// <summary>
		/// Subclass hook: the context it returns must expose _plotDefinition and _dataSchema, since
		/// every creator below reads them.
		/// </summary>
		protected abstract TEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition);
		/// <summary>
		/// Subclass hook that turns the fully populated context into the result returned by
		/// _buildEncodingsDefinition.
		/// </summary>
		protected abstract TEncodingsDefinition _createEncodingsDefinition(TEncodingsDefinitionContext context);

		/// <summary>
		/// Fills nine context slots. A single-valued slot receives a definition or null, and a list
		/// slot receives a possibly empty list, never null. The creators called here read only
		/// _plotDefinition and _dataSchema from the context, so the assignment order matters only
		/// if an override reads a slot set earlier.
		/// </summary>
		protected virtual void _buildEncodingDefinitions(
			IPlotDefinition plotDefinition, IPlotEncodingsOption option, TEncodingsDefinitionContext context)
		{
			context._colorEncodingDefinition = _createColorEncodingDefinition(option.color, context);
			context._lightnessEncodingDefinition = _createLightnessEncodingDefinition(option.lightness, context);
			context._sizeEncodingDefinition = _createSizeEncodingDefinition(option.size, context);
			// The lambdas adapt the per-option creators to the callback type that
			// _createEncodingDefinitions expects.
			context._extendEncodingDefinitions = this._createEncodingDefinitions(option.extend, context, (encodingOption, encodingContext) => _createExtendEncodingDefinition(encodingOption, encodingContext));
			context._textEncodingDefinitions = this._createEncodingDefinitions(option.text, context, (encodingOption, encodingContext) => _createTextEncodingDefinition(encodingOption, encodingContext));
			context._shapeEncodingDefinition = _createShapeEncodingDefinition(option.shape, context);
			context._tooltipEncodingDefinitions = this._createEncodingDefinitions(option.tooltip, context, (encodingOption, encodingContext) => _createTooltipEncodingDefinition(encodingOption, encodingContext));
			context._backgroundColorEncodingDefinition = _createBackgroundColorEncodingDefinition(option.backgroundColor, context);
			context._filterEncodingDefinition =  _createFilterEncodingDefinition(option.filter, context);
		}

		/// <summary>
		/// The first non-null result wins: plugins, then bin field, then number field, then any
		/// field. If the bin builder accepts a field, the number and generic paths are never tried
		/// for it. A null option, or a field that no step accepts, yields null.
		/// </summary>
		protected virtual IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, TEncodingsDefinitionContext context)
		{
			if (option != null)
			{
				// A plugin match overrides every field-based interpretation of the color option.
				var encodingDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
				if (encodingDefinition != null)
					return encodingDefinition;

				// Each step first builds the inner field definition from the data schema, then
				// wraps it with the plot definition and a legend type.
				var binFieldEncodingDefinition = _createColorAggregateBinFieldLegendEncodingDefinition(option, context._dataSchema);
				if (binFieldEncodingDefinition != null)
					return _createColorAggregateBinFieldEncodingLegendDefinition(context._plotDefinition, binFieldEncodingDefinition);

				var numberFieldEncodingDefinition = _createColorAggregateNumberFieldLegendEncodingDefinition(option, context._dataSchema);
				if (numberFieldEncodingDefinition != null)
					return _createColorAggregateNumberFieldEncodingLegendDefinition(context._plotDefinition, numberFieldEncodingDefinition);

				var fieldEncodingDefinition = _createColorAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
				if (fieldEncodingDefinition != null)
					return _createColorAggregateFieldEncodingLegendDefinition(context._plotDefinition, fieldEncodingDefinition);
			}
			return null;
		}

		/// <summary>
		/// Shape has only two stages, plugins and then the generic itemized field legend, so a
		/// field with no plugin match gets a discrete per-value legend or nothing.
		/// </summary>
		protected virtual IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option, TEncodingsDefinitionContext context)
		{
			if (option != null)
			{
				var encodingDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
				if (encodingDefinition != null)
					return encodingDefinition;

				var fieldEncodingDefinition = _createShapeAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
				if (fieldEncodingDefinition != null)
					return _createShapeAggregateFieldEncodingLegendDefinition(context._plotDefinition, fieldEncodingDefinition);
			}
			return null;
		}

		/// <summary>
		/// Size tries plugins, then a bin field, then a numeric field. The numeric fallback gives a
		/// range legend instead of an itemized one.
		/// </summary>
		protected virtual IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option, TEncodingsDefinitionContext context)
		{
			if (option != null)
			{
				var encodingDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
				if (encodingDefinition != null)
					return encodingDefinition;

				var binFieldEncodingDefinition = _createSizeAggregateBinFieldLegendEncodingDefinition(option, context._dataSchema);
				if (binFieldEncodingDefinition != null)
					return _createSizeAggregateBinFieldEncodingLegendDefinition(context._plotDefinition, binFieldEncodingDefinition);

				var numberFieldEncodingDescription = _createSizeRangeAggregateNumberFieldLegendEncodingDefinition(option, context._dataSchema);
				if (numberFieldEncodingDescription != null)
					return _createSizeRangeAggregateNumberFieldEncodingLegendDefinition(context._plotDefinition, numberFieldEncodingDescription);
			}
			return null;
		}

		/// <summary>
		/// Same two-stage lookup as shape, but the itemized legend is tagged
		/// LegendType.BackgroundColor.
		/// </summary>
		protected virtual IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, TEncodingsDefinitionContext context)
		{
			if (option != null)
			{
				var encodingDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
				if (encodingDefinition != null)
					return encodingDefinition;

				var fieldEncodingDefinition = _createBackgroundColorAggregateFieldLegendEncodingDefinition(option, context._dataSchema);
				if (fieldEncodingDefinition != null)
					return _createBackgroundColorAggregateFieldEncodingLegendDefinition(context._plotDefinition, fieldEncodingDefinition);
			}
			return null;

		}
		/// <summary>
		/// Lightness has no field-based fallback, so without a matching plugin this slot stays null
		/// even when a field is given.
		/// </summary>
		protected virtual IEncodingLegendDefinition _createLightnessEncodingDefinition(ILightnessEncodingOption option, TEncodingsDefinitionContext context)
		{
			if (option != null)
				return _createEncodingLegendDefinitionFromPlugins(context._plotDefinition, option);
			return null;
		}
		/// <summary>
		/// Text is virtual, but tooltip and extend are not. All three resolve an option the same
		/// way through _createAggregateContentEncodingDefinition against the context's data schema.
		/// </summary>
		protected virtual IAggregateContentEncodingDefinition _createTextEncodingDefinition(IContentEncodingOption option, TEncodingsDefinitionContext context)
		{
			return _createAggregateContentEncodingDefinition(option, context._dataSchema);
		}
		protected IAggregateContentEncodingDefinition _createTooltipEncodingDefinition(IContentEncodingOption option, TEncodingsDefinitionContext context)
		{
			return _createAggregateContentEncodingDefinition(option, context._dataSchema);
		}
		protected IAggregateContentEncodingDefinition _createExtendEncodingDefinition(IContentEncodingOption option, TEncodingsDefinitionContext context)
		{
			return _createAggregateContentEncodingDefinition(option, context._dataSchema);
		}
		/// <summary>
		/// Unlike the other single-valued encodings, this passes the option to the filter builder
		/// without a null check. The filter builder decides what a null option produces.
		/// </summary>
		protected IFilterDefinition _createFilterEncodingDefinition(IFilterEncodingOption option, TEncodingsDefinitionContext context)
		{
			return _createFilterDefinition(option, context._dataSchema);
		}
		
		/// <summary>
		/// Works only when field is a string at runtime, tested with the TypeScript-style TypeOf.
		/// Any other field value falls through to null. The field expression may list several
		/// fields, but only the first one is used.
		/// </summary>
		protected IAggregateContentEncodingDefinition _createAggregateContentEncodingDefinition(IContentEncodingOption option, IDataSchema dataSchema)
		{
			if (TypeScript.Functions.TypeOf(option.field) == "string")
			{
				// The label is split on ";" and matched to fields by position. For "Sales;Profit"
				// the list is ["Sales", "Profit"], and only "Sales" is used, as the first field's
				// label.
				var fieldList = _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression((string)option.field);
				var labelList =
					option.label != null ? TypeScript.StringExtension.split(option.label, ";") : new List<string> { };

				// _strictMode is a nullable bool compared with true, so null counts as off. In
				// strict mode a list with two or more fields throws. Otherwise extra fields are
				// ignored silently.
				if (option is IOptionStrictMode _o)
				{
					if (_o._strictMode == true && fieldList.Count > 1)
					{
						throw new OptionError(ErrorCode.OptionDataFieldNameIsIncorrect, option.field);
					}
				}
				if (fieldList.Count > 0)
				{
					var dataFieldDefinition = _EncodingUtility._buildDataFieldDefinition(
						fieldList[0], dataSchema, labelList.Count > 0 ? labelList[0] : null);
					// A first field that the schema cannot resolve gives null, with no error, even
					// in strict mode.
					if (dataFieldDefinition != null)
					{
						// Aggregate.None is the fallback given to _toNonNullEnum for an option
						// without an aggregate. Alias is passed through unchanged.
						return new _AggregateContentEncodingDefinition(
							dataFieldDefinition,
							option.aggregate._toNonNullEnum(Aggregate.None), 
							option.alias);
					}
				}
			}
			return null;
		}

		protected IFilterDefinition _createFilterDefinition(IFilterEncodingOption option, IDataSchema dataSchema)
		{
			return _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option, dataSchema);
		}

		/// <summary>
		/// Builds a value encoding from the first field of a field-list option. Options that are
		/// not IFieldsValueEncodingOption give null.
		/// </summary>
		protected IAggregateValueEncodingDefinition _createAggregateValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema, Aggregate? defaultAggregate, bool isXyValue)
		{
			if (option is IFieldsValueEncodingOption)
			{
				var fieldsOption = option as IFieldsValueEncodingOption;
				var fieldList = _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression(fieldsOption.field);
				var labelList =
					fieldsOption.label != null ? TypeScript.StringExtension.split(fieldsOption.label, ";") : new List<string>();
				var sortList = fieldsOption.sort;

				if (option is IOptionStrictMode _o)
				{
					if (_o._strictMode == true)
					{
						// Strict-mode rule traced: with isXyValue false exactly one field passes,
						// so zero or two fields throw. With isXyValue true one or two fields pass,
						// so zero or three throw.
						if (!(fieldList.Count != 0 && (isXyValue == true || fieldList.Count == 1) && (isXyValue == false || fieldList.Count <= 2)))
						{
							throw new OptionError(ErrorCode.OptionDataFieldNameIsIncorrect, fieldsOption.field);
						}
					}
				}
				if (fieldList.Count > 0)
				{
					var dataFieldDefinition = _EncodingUtility._buildDataFieldDefinition(
						fieldList[0], dataSchema, labelList.Count > 0 ? labelList[0] : null);
					if (dataFieldDefinition != null)
					{
						// The option's own aggregate takes precedence. Otherwise defaultAggregate
						// is used, which may itself be null. The same value reaches the sort
						// definition, so sorting can follow the aggregated value.
						var aggregate = fieldsOption.aggregate ?? defaultAggregate;
						ISortDefinition sortDefinition = null;
						// Only the first sort entry applies, because this definition has a single
						// field.
						if (sortList != null && sortList.Count > 0)
						{
							sortDefinition = _DataUtility._buildSortDefinition(
								sortList[0], dataSchema, dataFieldDefinition._getDataField(), aggregate);
						}

						// A filter definition is built only when the option has a filter.
						// Otherwise the definition carries null.
						IFilterDefinition filterDefinition = null;
						if (fieldsOption.filter != null)
						{
							filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
						}

						return new _AggregateValueEncodingDefinition(
							dataFieldDefinition,
							aggregate,
							fieldsOption.excludeNulls,
							filterDefinition,
							sortDefinition);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Pairs the first two fields of the expression as x and y. Non-field options give null.
		/// </summary>
		protected IValueEncodingDefinition _createXyValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
		{
			if (option is IFieldsValueEncodingOption)
			{
				var fieldsOption = option as IFieldsValueEncodingOption;
				var fieldList = _EncodingUtility._decodeFieldNameWithFromatExpressionFromFieldListExpression(fieldsOption.field);
				var labelList =
					fieldsOption.label != null ? TypeScript.StringExtension.split(fieldsOption.label, ";") : new List<string>();
				var sortList = fieldsOption.sort;

				if (option is IOptionStrictMode _o)
				{
					if (_o._strictMode == true)
					{
						// Strict mode accepts one or two fields. A single field still yields null
						// below, because both x and y are needed.
						if (fieldList.Count == 0 || fieldList.Count > 2)
						{
							throw new OptionError(ErrorCode.OptionDataFieldNameIsIncorrect, fieldsOption.field);
						}
					}
				}
				if (fieldList.Count > 1)
				{
					var xFieldDefinition = _EncodingUtility._buildDataFieldDefinition(
						fieldList[0], dataSchema, labelList.Count > 0 ? labelList[0] : null);
					if (xFieldDefinition != null)
					{
						// Sort entries map by position: sortList[0] sorts x and sortList[1] sorts
						// y. Unlike the aggregate path, neither sort receives an aggregate.
						ISortDefinition xSortDefinition = null;
						if (sortList != null && sortList.Count > 0)
						{
							xSortDefinition = _DataUtility._buildSortDefinition(
								sortList[0], dataSchema, xFieldDefinition._getDataField());
						}

						// The same filter definition and excludeNulls value go to both the x part
						// and the combined xy definition.
						IFilterDefinition filterDefinition = null;
						if (fieldsOption.filter != null)
						{
							filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsOption.filter, dataSchema);
						}

						var xDataFieldEncodingDefinition = new _XFieldEncodingDefinition(
							xFieldDefinition,
							fieldsOption.excludeNulls,
							filterDefinition,
							xSortDefinition);

						// If y cannot be resolved, the x definition already built is discarded and
						// the method returns null.
						var yFieldDefinition = _EncodingUtility._buildDataFieldDefinition(
							fieldList[1], dataSchema, labelList.Count > 1 ? labelList[1] : null);
						if (yFieldDefinition != null)
						{
							ISortDefinition ySortDefinition = null;
							if (sortList != null && sortList.Count > 1)
							{
								ySortDefinition = _DataUtility._buildSortDefinition(
									sortList[1], dataSchema, yFieldDefinition._getDataField());
							}
							return new _XyValueEncodingDefinition(
								xDataFieldEncodingDefinition,
								yFieldDefinition,
								fieldsOption.excludeNulls,
								filterDefinition,
								ySortDefinition);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The lower and upper labels map to indexes 0 and 1, which match the lower and upper
		/// fields. option.field must be non-null, because its bounds are read directly.
		/// </summary>
		protected IRangeValueEncodingDefinition _createNumberRangeValueEncodingDefinition(IRangeFieldValueEncodingOption option, IDataSchema dataSchema)
		{
			var labelList =
				option.label == null
				? new List<string>()
				: new List<string> { option.label.lower, option.label.upper };

			var lowerFieldDefinition = option.field.lower != null ?
				_EncodingUtility._buildNumberDataFieldDefinition(
					option.field.lower, dataSchema, labelList.Count > 0 ? labelList[0] : null) : null;

			var upperFieldDefinition = option.field.upper != null ?
				_EncodingUtility._buildNumberDataFieldDefinition(
					option.field.upper, dataSchema, labelList.Count > 1 ? labelList[1] : null) : null;

			// Both bounds must resolve as number fields. A missing or non-numeric bound on either
			// side gives null for the whole range.
			if (lowerFieldDefinition != null && upperFieldDefinition != null)
			{
				IFilterDefinition filterDefinition = null;
				if (option.filter != null)
				{
					filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, dataSchema);
				}

				// option.aggregate is passed as is, possibly null, and no default is applied here.
				return new _NumberRangeValueEncodingDefinition(
							lowerFieldDefinition,
							upperFieldDefinition,
							option.aggregate,
							option.excludeNulls,
							filterDefinition);
			}
			return null;
		}

		/// <summary>
		/// Same flow as the number range, but each bound must resolve through the date field
		/// builder.
		/// </summary>
		protected IRangeValueEncodingDefinition _createDateRangeValueEncodingDefinition(IRangeFieldValueEncodingOption option, IDataSchema dataSchema)
		{
			var labelList =
				option.label == null
				? new List<string>()
				: new List<string> { option.label.lower, option.label.upper };

			var lowerFieldDefinition = option.field.lower != null ?
				_EncodingUtility._buildDateDataFieldDefinition(
					option.field.lower, dataSchema, labelList.Count > 0 ? labelList[0] : null) : null;

			var upperFieldDefinition = option.field.upper != null ?
				_EncodingUtility._buildDateDataFieldDefinition(
					option.field.upper, dataSchema, labelList.Count > 1 ? labelList[1] : null) : null;

			if (lowerFieldDefinition != null && upperFieldDefinition != null)
			{
				IFilterDefinition filterDefinition = null;
				if (option.filter != null)
				{
					filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, dataSchema);
				}

				return new _DateRangeValueEncodingDefinition(
							lowerFieldDefinition,
							upperFieldDefinition,
							option.aggregate,
							option.excludeNulls,
							filterDefinition);
			}
			return null;
		}

		/// <summary>
		/// Builds hierarchical field definitions from the option and keeps only the first. An empty
		/// result gives null.
		/// </summary>
		protected ISingleFieldDetailEncodingDefinition _createSingleFieldDetailEncodingDefinition(IDetailEncodingOption option, IDataSchema dataSchema)
		{
			var definitions = _EncodingUtility._buildHierarchicalDataFieldDefinitions(
				option.field, option.label, dataSchema, false);
			if (definitions.Count > 0)
			{
				ISortDefinition sortDefinition = null;
				if (option.sort != null)
				{
					// The sort is resolved against the field that the schema looks up directly by
					// option.field, not against definitions[0] as in the hierarchical version.
					sortDefinition = _DataUtility._buildSortDefinition(
						option.sort, dataSchema, dataSchema._getDataField(option.field));
				}

				return new _SingleFieldDetailEncodingDefinition(
					definitions[0],
					option.group,
					option.excludeNulls,
					sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Keeps every hierarchical field definition. The single sort is resolved against the first
		/// (top-level) field.
		/// </summary>
		protected IHierarchicalFieldsDetailEncodingDefinition _createHierarchicalFieldDetailEncodingDefinition(IDetailEncodingOption option, IDataSchema dataSchema)
		{
			var definitions = _EncodingUtility._buildHierarchicalDataFieldDefinitions(
				option.field, option.label, dataSchema, false);
			if (definitions.Count > 0)
			{
				ISortDefinition sortDefinition = null;
				if (option.sort != null)
				{
					sortDefinition = _DataUtility._buildSortDefinition(
						option.sort, dataSchema, definitions[0]._getDataField());
				}

				ISortDefinition hierarchySortDefinition = null;
				ISortDefinition valueSortDefinition = null;
				// Exactly one of the two sort slots receives the sort. With onlySortBeforeGrouping
				// it sorts values, otherwise it sorts the hierarchy. Both stay null when no sort
				// is given.
				if (option.onlySortBeforeGrouping)
				{
					valueSortDefinition = sortDefinition;
					hierarchySortDefinition = null;
				}
				else
				{
					hierarchySortDefinition = sortDefinition;
					valueSortDefinition = null;
				}

				return new _HierarchicalFieldsDetailEncodingDefinition(
					definitions,
					hierarchySortDefinition,
					valueSortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Returns null immediately for a missing field. Otherwise option.sort goes to
		/// _buildSortDefinition without its own null check, and the sort is built before it is
		/// known whether the field resolves as a number.
		/// </summary>
		protected IAggregateNumberFieldLegendEncodingDefinition _createColorAggregateNumberFieldLegendEncodingDefinition(IColorEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildNumberDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				return new _AggregateNumberFieldLegendEncodingDefinition(
					dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Generic field legend for color. It is the last stage in the color chain, so a null here
		/// leaves the color slot null.
		/// </summary>
		protected IAggregateFieldLegendEncodingDefinition _createColorAggregateFieldLegendEncodingDefinition(IColorEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				// A field that resolves to INullDataField is rejected, so no itemized legend is
				// made for it.
				if (dataFieldDefinition._getDataField() is INullDataField)
				{
					return null;
				}

				return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
						dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Same rules as the color field legend: a missing field or an INullDataField gives null.
		/// </summary>
		protected IAggregateFieldLegendEncodingDefinition _createBackgroundColorAggregateFieldLegendEncodingDefinition(IBackgroundColorEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				if (dataFieldDefinition._getDataField() is INullDataField)
				{
					return null;
				}

				return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
						dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Same rules as the color field legend, used by the shape chain.
		/// </summary>
		protected IAggregateFieldLegendEncodingDefinition _createShapeAggregateFieldLegendEncodingDefinition(IShapeEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				if (dataFieldDefinition._getDataField() is INullDataField)
				{
					return null;
				}

				return new _AggregateFieldLegendEncodingDefinition<IDataFieldDefinition>(
						dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Bin variant: the field must be accepted by _buildBinDataFieldDefinition. Otherwise null
		/// is returned and the color chain moves on to the number stage.
		/// </summary>
		protected IAggregateBinFieldLegendEncodingDefinition _createColorAggregateBinFieldLegendEncodingDefinition(IColorEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildBinDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				return new _AggregateBinFieldLegendEncodingDefinition(
					dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Same bin rules as color, feeding the size chain.
		/// </summary>
		protected IAggregateBinFieldLegendEncodingDefinition _createSizeAggregateBinFieldLegendEncodingDefinition(ISizeEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildBinDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				return new _AggregateBinFieldLegendEncodingDefinition(
					dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Numeric size field. The caller wraps it in a range legend instead of a typed legend.
		/// </summary>
		protected IAggregateNumberFieldLegendEncodingDefinition _createSizeRangeAggregateNumberFieldLegendEncodingDefinition(ISizeEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
				return null;

			var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, dataSchema._getDataField(option.field));
			var dataFieldDefinition = _EncodingUtility._buildNumberDataFieldDefinition(option.field, dataSchema, option.label);
			if (dataFieldDefinition != null)
			{
				return new _AggregateNumberFieldLegendEncodingDefinition(
					dataFieldDefinition, option.aggregate._toNonNullEnum(Aggregate.None), sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// The wrapper methods below add the plot definition and a legend type to an inner field
		/// definition. A numeric color field is drawn as a linear legend.
		/// </summary>
		protected IAggregateNumberFieldEncodingLegendDefinition _createColorAggregateNumberFieldEncodingLegendDefinition(
			IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
		{
			return new _ColorAggregateNumberFieldEncodingLegendDefinition(
				plotDefinition, LegendType.Color, _LegendVisualType.Linear, encodingDefinition);
		}

		/// <summary>
		/// Binned color fields get the bin legend tagged LegendType.Color. Size reuses the same
		/// legend class with LegendType.Size.
		/// </summary>
		protected IAggregateBinFieldEncodingLegendDefinition _createColorAggregateBinFieldEncodingLegendDefinition(
			IPlotDefinition plotDefinition, IAggregateBinFieldLegendEncodingDefinition encodingDefinition)
		{
			return new _AggregateBinFieldEncodingLegendDefinition(
				plotDefinition, LegendType.Color, encodingDefinition);
		}

		/// <summary>
		/// Color, background color and shape share one itemized legend class, told apart only by
		/// the LegendType passed in.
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
		/// The range legend takes no LegendType argument, unlike the other wrappers.
		/// </summary>
		protected IRangeAggregateNumberFieldEncodingLegendDefinition _createSizeRangeAggregateNumberFieldEncodingLegendDefinition(
			IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
		{
			return new _RangeAggregateNumberFieldEncodingLegendDefinition(
				plotDefinition, encodingDefinition);
		}

		/// <summary>
		/// Maps each option through the callback. A null list gives an empty list, null entries are
		/// skipped, and null results are dropped. Example: [a, null, b], where b yields null, gives
		/// [definition of a]. Output order follows input order.
		/// </summary>
		protected List<TEncodingDefinition> _createEncodingDefinitions<TOption, TEncodingDefinition>(
			List<TOption> encodingOptions, TEncodingsDefinitionContext context, IEncodingDefinitionBuilderCallback<TOption, TEncodingsDefinitionContext, TEncodingDefinition> callback)
			where TOption : class, IOption
			where TEncodingDefinition : class, IEncodingDefinition
		{
			var encodingDefinitions = new List<TEncodingDefinition>();
			if (encodingOptions != null)
			{
				foreach (var contentEncodingOption in encodingOptions)
				{
					if (contentEncodingOption != null)
					{
						var encodingDefinition = callback(contentEncodingOption, context);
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
		/// Reads an option's nullable strict flag. The result is false when the option is not
		/// IOptionStrictMode or its flag is null.
		/// </summary>
		protected bool _getOptionStrictMode(IEncodingOption option)
		{
			var strictMode = false;
			if (option is IOptionStrictMode)
			{
				var _o = option as IOptionStrictMode;
				var value = _o._strictMode;
				if (value != null)
					strictMode = value.Value;
			}
			return strictMode;
		}

		/// <summary>
		/// Asks the built-in legend builder collection for a match, using the plot area's plugin
		/// options and the plot's plugin collection. Callers treat a null result as no match and go
		/// on to their field-based fallbacks.
		/// </summary>
		protected IEncodingLegendDefinition _createEncodingLegendDefinitionFromPlugins(
			IPlotDefinition plotDefinition, IEncodingOption option)
		{
			return _BuildInEncodingLegendDefinitionBuilderCollection._buildInEncodingLegendDefinitionBuilders()._findEncodingLegendDefinition(
				 plotDefinition, option, plotDefinition._getPlotAreaOption().plugins, plotDefinition._pluginCollection);
		}
	}
}
