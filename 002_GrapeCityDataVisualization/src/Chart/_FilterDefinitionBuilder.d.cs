/*
 * Turns filter encoding options into a filter definition, resolving field names against a data
 * schema. The top level accepts either a conditions group, whose children are built recursively
 * and kept only if they produce a condition, or a single field-value option wrapped in an "And"
 * definition. Nested groups become _FilterConditions and leaves become _FieldFilterCondition; any
 * input that yields no usable condition returns null rather than an empty definition.
 */
using Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FilterDefinitionBuilder
	{
		/// <summary>
		/// Shared instance; the builder has no fields, so one object serves all callers.
		/// </summary>
		public static readonly _FilterDefinitionBuilder _defaultFilterDefinitionBuilder = new _FilterDefinitionBuilder();

		public IFilterDefinition _buildFilterDefinition(IFilterEncodingOption filterOption, IDataSchema dataSchema)
		{
			if (filterOption != null)
			{
				if (filterOption is IFilterConditionsEncodingOption)
				{
					var option = filterOption as IFilterConditionsEncodingOption;

					// A group needs an operator and at least one child that builds; for example,
					// three children where one fails to build give a definition holding the other
					// two.
					if (option.operate != null)
					{
						var conditionOptions = option.conditions;
						if (conditionOptions != null && conditionOptions.Count > 0)
						{
							var conditions = new List<IFilterCondition>();
							foreach (var conditionOption in conditionOptions)
							{
								var condition = this._buildFilterCondition(conditionOption, dataSchema);
								if (condition != null)
								{
									conditions.push(condition);
								}
							}

							if (conditions.Count > 0)
							{
								// Top-level definitions built here always carry a null name.
								return new _FilterDefinition(null, option.operate, conditions);
							}
						}
					}
				}
				else if (filterOption is IFieldValueFilterEncodingOption)
				{
					var option = filterOption as IFieldValueFilterEncodingOption;

					if (option.field != null && option.operate != null)
					{
						IFilterCondition condition;
						condition = this._buildFilterCondition(option, dataSchema);

						if (condition != null)
						{
							return new _FilterDefinition(null, "And", new List<IFilterCondition>()
								{
									condition
								});
						}
					}
				}
			}

			return null;
		}

		private IFilterCondition _buildFilterCondition(IFilterEncodingOption condition, IDataSchema dataSchema)
		{
			if (condition != null)
			{
				if (condition is IFilterConditionsEncodingOption)
				{
					var option = condition as IFilterConditionsEncodingOption;

					if (option.operate != null)
					{
						var conditionOptions = option.conditions;
						if (conditionOptions != null && conditionOptions.Count > 0)
						{
							var conditions = new List<IFilterCondition>();
							foreach (var conditionOption in conditionOptions)
							{
								var childCondition = this._buildFilterCondition(conditionOption, dataSchema);
								if (childCondition != null)
								{
									conditions.push(childCondition);
								}
							}

							if (conditions.Count > 0)
							{
								return new _FilterConditions(option.operate, conditions);
							}
						}
					}
				}
				else if (condition is IFieldValueFilterEncodingOption)
				{
					var option = condition as IFieldValueFilterEncodingOption;

					if (option.field != null && option.operate != null)
					{
						var dataFiled = dataSchema._getDataField(option.field);
						if (dataFiled != null)
						{
							// The operator must map to a filter function, yet only the operator
							// string, not the function, is stored in the condition.
							var filterFunc = _ItemsFilterFunctions._getDefaultFilterFunctions()._getFilterFunction(option.operate);
							if (filterFunc != null)
							{
								// The option's ignoreCase setting travels into the condition
								// through this config.
								var filterConfig = new _FilterConfig(option.ignoreCase);

								return new _FieldFilterCondition(dataFiled, option.operate, option.value, filterConfig);
							}
						}
					}
				}
			}

			return null;
		}
	}
}
