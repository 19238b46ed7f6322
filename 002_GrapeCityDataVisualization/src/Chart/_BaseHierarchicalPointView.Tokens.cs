/*
 * Resolves template tokens for this point's labels and tooltips. getTokenValue dispatches on the
 * token name, and each helper then matches the full dotted path, returning null for anything it
 * does not recognise. Percentage tokens get a default number format. Value tokens map the point's
 * depth onto the configured hierarchy fields, and aggregate tokens read the plot's aggregate
 * encoding.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	partial class _BaseHierarchicalPointView<TDefinition, TOwnerView, TParentView> : ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy
	{
		public override IPlotView _getPlotView()
		{
			return this._owner;
		}

		public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
		{
			// The token text comes from the token property when the expression is a token
			// expression, and from its raw syntax text otherwise.
			string token;
			if (syntaxExpression is ITokenSyntaxExpression)
			{
				token = (syntaxExpression as ITokenSyntaxExpression).token;
			}
			else
			{
				token = syntaxExpression.syntaxExpression;
			}

			if (token == "value._percentageDetail()" || token == "value._percentageLevel()" || token == "value._percentagePlot()")
			{
				return this._owner._stringFormatting().defaultFormat(DataType.Number, true);
			}

			// Every other token has no default format here.
			return null;
		}

		public string _getDefaultFormatType()
		{
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return this._owner._stringFormatting();
		}

		/// <summary>
		/// The token selects the helper, and the path carries the full dotted expression, such as
		/// "aggregate._type()", which the helper compares exactly. A null or unknown token yields
		/// null.
		/// </summary>
		public IValue getTokenValue(string token, string path, double? index)
		{
			if (token == null)
			{
				return null;
			}

			if (token == "data")
			{
				return this._getTokenData(path);
			}
			if (token == "main")
			{
				return this._getTokenMain(path);
			}
			if (token == "sub")
			{
				return this._getTokenSub(path);
			}
			if (token == "aggregate")
			{
				return this._getTokenAggregate(path);
			}
			if (token == "value")
			{
				return this._getTokenValue(path, index);
			}

			return null;
		}

		private IValue _getTokenData(string path)
		{
			if (path == "data._value()")
			{
				return new _DataValueInfo((DataValueType)"data._value()", this._owner._stringFormatting());
			}
			else if (path == "data._percentageDetail()")
			{
				return new _DataValueInfo((DataValueType)this._percentageDetail(), this._owner._stringFormatting());
			}
			return null;
		}

		private IValue _getTokenMain(string path)
		{
			if (path == "main._value()")
			{
				return new _DataValueInfo((DataValueType)"main._value()", this._owner._stringFormatting());
			}
			else if (path == "main._percentageLevel()")
			{
				return new _DataValueInfo((DataValueType)this._percentageLevel(), this._owner._stringFormatting());
			}
			return null;
		}

		private IValue _getTokenSub(string path)
		{
			if (path == "sub._value()")
			{
				return new _DataValueInfo((DataValueType)"sub._value()", this._owner._stringFormatting());
			}
			else if (path == "sub._percentagePlot()")
			{
				return new _DataValueInfo((DataValueType)this._percentagePlot(), this._owner._stringFormatting());
			}
			return null;
		}

		private IValue _getTokenAggregate(string path)
		{
			// The encoding definition is fetched before the path is checked, so the definition
			// chain is read for every aggregate path, even one that matches nothing.
			IAggregateValueEncodingDefinition definition = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getAggregateValueEncodingDefinition();
			if (path == "aggregate.field")
			{
				string field = definition._fieldDefinition._getDataField()._getEncodingName();
				if (field != null)
				{
					return new _DataValueInfo((DataValueType)field, this._owner._stringFormatting());
				}
				return null;
			}
			else if (path == "aggregate._value()")
			{
				DataValueType aggregateValue = this._getAggregateValue(definition._fieldDefinition, definition._aggregate);
				if (aggregateValue != null)
				{
					return new _DataValueInfo(aggregateValue, this._owner._stringFormatting());
				}
				return null;
			}
			else if (path == "aggregate._type()")
			{
				// A null aggregate, or one with no string form, yields null.
				Aggregate? aggregateValue = definition._aggregate;
				if (aggregateValue != null)
				{
					string aggregateString = _EnumUtility._toStringFromAggregate(aggregateValue.Value);
					if (aggregateString != null)
					{
						return new _DataValueInfo((DataValueType)aggregateString, this._owner._stringFormatting());
					}
				}
				return null;
			}

			return null;
		}

		private IValue _getTokenValue(string path, double? index)
		{
			IHierarchicalFieldsDetailEncodingDefinition hierarchicalFieldsDetailEncodingDefinition = this._owner._getHierarchicalPlotDefinition()._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
			if (hierarchicalFieldsDetailEncodingDefinition != null)
			{
				List<IDataFieldDefinition> dataFieldDefinitions = hierarchicalFieldsDetailEncodingDefinition._dataFieldDefinitions;
				if (dataFieldDefinitions != null && dataFieldDefinitions.Count > 0)
				{
					int depth = this._depth();
					// Depth 0 is the root, and fields are indexed from depth - 1, so value tokens
					// resolve to null at the root.
					if (depth <= 0)
					{
						return null;
					}

					IDataFieldDefinition definition = null;
					// Without an index, the field for this point's own level is used, at
					// zero-based position depth - 1. With an index, it must be below depth: at
					// depth 3, index 1 picks the second field and index 3 picks none.
					if (index == null)
					{
						definition = ArrayExtension.get(dataFieldDefinitions, depth - 1);
					}
					else if (index < depth)
					{
						definition = ArrayExtension.get(dataFieldDefinitions, index);
					}

					if (definition != null)
					{
						if (path == "value.label")
						{
							string label = definition._label;
							if (label != null)
							{
								return new _DataValueInfo((DataValueType)label, this._owner._stringFormatting());
							}
							return null;
						}
						else if (path == "value._value()")
						{
							// The field's value for this point is read with Min aggregation.
							DataValueType value = this._getAggregateValue(definition, Aggregate.Min);
							if (value != null)
							{
								return new _DataValueInfo(value, this._owner._stringFormatting());
							}
							return null;
						}
					}
				}
			}

			return null;
		}

		public object getIdentifierValue(string identifier)
		{
			return _PointViewIdentifierProxyUtility.getIdentifierValue(this, identifier);
		}

		public override IQueryInterface queryInterface(string name)
		{
			// Both hierarchical interface names resolve to this object; every other name goes to
			// the base lookup.
			if (name == "IHierarchicalPointModel" || name == "IHierarchicalPointView")
			{
				return this;
			}

			return base.queryInterface(name);
		}
	}
}
