/*
 * Resolves template tokens and default formats when a rankflow category label is rendered.
 * getTokenValue keeps the part of the token text before the first "$" and routes "field" tokens to
 * getFieldValue and "aggregateField" tokens to getAggregateFieldValue. These read labels,
 * aggregate names or the category value from the owner view's plot definition and the category
 * value model. Each string found is wrapped in a _DataValueInfo that shares the proxy's string
 * formatting. Default format text and type come from the optional format option.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	class RankflowCategoryTemplateProxy : ITemplateProxy
	{
		private readonly IRankflowPlotView ownerView;
		private readonly IParallelCategoryValueModel categoryValueModel;
		private readonly IFormatOption formatOption;
		private readonly IStringFormatting stringFormatting;

		public RankflowCategoryTemplateProxy(IRankflowPlotView ownerView, IParallelCategoryValueModel categoryValueModel, IFormatOption formatOption, IStringFormatting stringFormatting)
		{
			this.ownerView = ownerView;
			this.categoryValueModel = categoryValueModel;
			this.formatOption = formatOption;
			this.stringFormatting = stringFormatting;
		}

		public IValue getTokenValue(string tokenType, string tokenText, double? index)
		{
			// For "measure$x" the name is "measure"; text without "$" is kept whole as element 0.
			var name = tokenText.split("$").get(0);
			if (tokenType == "field")
			{
				return this.getFieldValue(name);
			}
			if (tokenType == "aggregateField")
			{
				return this.getAggregateFieldValue(name);
			}
			return null;
		}

		private IValue getFieldValue(string name)
		{
			if (name == "measure")
			{
				var label = this.categoryValueModel._getValueDataFieldDefinition()._label;
				if (label != null)
				{
					return new _DataValueInfo(label, this.stringFormatting);
				}
				return null;
			}
			if (name == "measureAggregate")
			{
				// Picks the value encoding that belongs to this category value model; the cast
				// throws if the plot definition is not a rankflow definition.
				var encoding = _ParallelPlotUtility._findValueEncodingDefinition(((IRankflowPlotDefinition)this.ownerView._getPlotDefinition())._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions, this.categoryValueModel);
				// Only aggregate encodings that have an aggregate set give a name; anything else
				// falls through to null.
				if (encoding is IAggregateValueEncodingDefinition)
				{
					var aggregate = (encoding as IAggregateValueEncodingDefinition)._aggregate;
					if (aggregate != null)
					{
						return new _DataValueInfo(_EnumUtility._toStringFromAggregate(aggregate.Value), this.stringFormatting);
					}
				}
			}
			return null;
		}

		private IValue getAggregateFieldValue(string name)
		{
			// Both category tokens need a category encoding, so without one every aggregateField
			// token resolves to null.
			var categoryEncoding = this.ownerView._getParallelPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
			if (categoryEncoding != null)
			{
				var encoding = categoryEncoding;
				if (name == "categoryField")
				{
					var label = encoding._dataFieldDefinition._label;
					if (label != null)
					{
						return new _DataValueInfo(label, this.stringFormatting);
					}
					return null;
				}
				if (name == "categoryAggregate")
				{
					// "categoryAggregate" yields the category's own value rather than the name of
					// an aggregate.
					var value = this.categoryValueModel._getValue();
					if (value != null)
					{
						return new _DataValueInfo(value, this.stringFormatting);
					}
					return null;
				}
			}
			return null;
		}

		public object getIdentifierValue(string identifier)
		{
			return null;
		}

		public string _getDefaultFormat(ISyntaxExpression expression)
		{
			// Value and type are read separately, so one may be null while the other is set.
			if (this.formatOption != null)
			{
				if (this.formatOption.value != null)
				{
					return this.formatOption.value;
				}
			}
			return null;
		}

		public string _getDefaultFormatType()
		{
			if (this.formatOption != null)
			{
				if (this.formatOption.type != null)
				{
					return this.formatOption.type;
				}
			}
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return this.stringFormatting;
		}

		public IQueryInterface queryInterface(string name)
		{
			// The same object serves all three proxy roles; any other name gets null.
			if (name == "_ITemplateProxy" || name == "_ITextFormatProxy" || name == "_IIdentifierProxy")
			{
				return this;
			}
			return null;
		}
	}
}
