/*
 * Supplies token values and default formats when text templates are evaluated for a rankflow flow
 * view. Token lookups go from getTokenValue to _provideDataToken, which reads the rank or the
 * detail value of the owning flow view and wraps it with the shared string formatting. Default
 * formats come from the inner format option. queryInterface exposes the object only under its
 * text-format and token proxy names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	internal class _RankflowFlowLayoutedContext : IQueryInterface,ITextFormatProxy,ITokenProxy,IIdentifierProxy,ITemplateProxy
	{
		readonly  IRankflowFlowView  _ownerView ;
		readonly  IFormatOption  _innerFormatOption ;
		readonly  IStringFormatting  _stringFormat ;
		public _RankflowFlowLayoutedContext( IRankflowFlowView  ownerView, IFormatOption  innerFormatOption, IStringFormatting  stringFormat)
		{
			this._ownerView = ownerView;
			this._innerFormatOption = innerFormatOption;
			this._stringFormat = stringFormat;
		}
		/// <summary>
		/// Only the exact, case-sensitive expression "Data" resolves; any other expression yields
		/// null, and the numeric argument value is ignored.
		/// </summary>
		public IValue  getTokenValue(string expression, string argument, double? argumentValue)
		{
			if ((expression=="Data"))
			{
				return this._provideDataToken(argument);
			}
			return null;
		}
		/// <summary>
		/// Recognises the arguments Rank, Identity and Name. Identity and Name return null when the
		/// detail value, its key, its definition or the label is missing, and unknown arguments
		/// also return null.
		/// </summary>
		private IValue  _provideDataToken( string  argument)
		{
			if ((argument=="Rank"))
			{
				return new  _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)this._ownerView._getRankValue(), this._stringFormat);
			}
			else
			{
				if ((argument=="Identity"))
				{
					var  v = this._ownerView._getDetailValue();
					if ((((v!=null?0:1) == 0)))
					{
						var key = v._key();
						if ((((key!=null?0:1) == 0)))
						{
							return new  _DataValueInfo(key, this._stringFormat);
						}
					}
					return null;
				}
				else
				{
					if ((argument=="Name"))
					{
						var v = this._ownerView._getDetailValue();
						if ((((v!=null?0:1) == 0)))
						{
							if ((((v._definition()!=null?0:1) == 0)))
							{
								var name = v._definition()._dataFieldDefinition._label;
								if ((((name!=null?0:1) == 0)))
								{
									return new  _DataValueInfo(name, this._stringFormat);
								}
							}
						}
						return null;
					}
				}
			}
			return null;
		}
		public object  getIdentifierValue(string identifierName)
		{
			return null;
		}
		public  string _getDefaultFormat( ISyntaxExpression  member)
		{
			// Returns null when the option is absent or its value is unset; _getDefaultFormatType
			// follows the same rule for the type field.
			if ((((this._innerFormatOption!=null?0:1) == 0) && ((this._innerFormatOption.value!=null?0:1) == 0)))
			{
				return this._innerFormatOption.value;
			}
			return null;
		}
		public  string _getDefaultFormatType()
		{
			if ((((this._innerFormatOption!=null?0:1) == 0) && ((this._innerFormatOption.type!=null?0:1) == 0)))
			{
				return this._innerFormatOption.type;
			}
			return null;
		}
		public IStringFormatting  _getStringFormatting()
		{
			return this._stringFormat;
		}
		public IQueryInterface  queryInterface(string typeName)
		{
			// The class also implements IIdentifierProxy and ITemplateProxy, but queries for those
			// names return null.
			if ((typeName=="ITextFormatProxy") || (typeName=="ITokenProxy"))
			{
				return this;
			}
			return null;
		}
	}
}
