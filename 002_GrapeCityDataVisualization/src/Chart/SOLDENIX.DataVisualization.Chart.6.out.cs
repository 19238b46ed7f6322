// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.6.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Checks that a list of bin boundaries never decreases. Each out-of-order entry is reported
	/// through _processError and removed in place, and the same list instance is returned to the
	/// caller.
	/// </summary>
	public class _BinStepsValidator:_BaseValidator<System.Collections.Generic.List<double>>
	{
		public _BinStepsValidator(bool strictMode=true):base(strictMode)
		{
		}
		/// <summary>
		/// Null or empty input is returned unchanged. Otherwise each entry is compared with the
		/// last entry kept, and an entry below it is reported and spliced out. Example: [1, 3, 2,
		/// 4] keeps 1 and 3, reports and removes 2, then keeps 4, giving [1, 3, 4]. Equal
		/// neighbours are allowed.
		/// </summary>
		public override System.Collections.Generic.List<double> validate(System.Collections.Generic.List<double> steps,string propName,object instance)
		{
			if(steps==null||steps.Count==0)
			{
				return steps;
			}
			double previous=GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,0);
			for(int index=1;index<steps.Count;index+=1)
			{
				if(GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,index)<previous)
				{
					this._processError(steps,propName,instance,GrapeCity.DataVisualization.ErrorCode.NotInAscendingOrder);
					// The post-decrement removes the entry at index and then steps index back.
					// After the loop's increment, the element that slid into this slot is checked
					// against the same previous value; previous is never updated for a removed
					// entry.
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.splice(steps,index--,1);
					continue;
				}
				previous=GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(steps,index);
			}
			return steps;
		}
	}
}
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Bin transform plugin: for each selected data source it adds a derived schema field that bins
	/// a numeric or date field, without touching the data items themselves.
	/// </summary>
	public class _BinDataSourceTransformPlugin:IDataSourceTransform,IQueryInterface,IPlugin
	{
		private string bnq;
		private string b;
		private double c;
		/// <summary>
		/// Name and type start empty and priority at 0. The setters are private and only this
		/// constructor assigns them.
		/// </summary>
		public _BinDataSourceTransformPlugin()
		{
			this.name="";
			this.type="";
			this.priority=0;
		}
		/// <summary>
		/// 
		///转换数据
		///@param dataSourceDictionary 当前数据集
		///@param option 转换插件的选项
		///@param pluginCollection 当前渲染上下文插件集合，用于格式化或者比较
		///
		///</summary>
		public void transform(IDataSourceDictionary dataSourceDictionary,GrapeCity.DataVisualization.Options.ITransformOption option,PluginCollection pluginCollection=null)
		{
			// Options of any other kind are ignored. The cast below is to the concrete
			// _BinTransformOption. An option that implements IBinTransformOption without being
			// that class therefore arrives as null, and createBinDataField throws OptionError.
			if(option is GrapeCity.DataVisualization.Options.IBinTransformOption)
			{
				GrapeCity.DataVisualization.Options._BinTransformOption binOption=option as GrapeCity.DataVisualization.Options._BinTransformOption;
				System.Collections.Generic.List<string> names=option.names;
				foreach(var dataSource in dataSourceDictionary._getDataSources())
				{
					// A null names list selects every data source. Otherwise only sources whose
					// schema name appears in the list are used, and an unnamed source is always
					// skipped.
					if(names!=null&&(dataSource._schema._name==null||GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(names,dataSource._schema._name)<0))
					{
						continue;
					}
					IBinDataField field=this.createBinDataField(binOption,dataSource._schema);
					if(field!=null)
					{
						// An existing schema field with the same name is kept; the new field is
						// only registered when the name is free.
						if(dataSource._schema._getDataField(field._name)==null)
						{
							dataSource._schema._setDataField(field._name,field);
						}
					}
				}
			}
		}
		/// <summary>
		/// 
		///插件名称
		///</summary>
		public string name
		{
			get
			{
				return bnq;
			}
			private set
			{
				bnq=value;
			}
		}
		/// <summary>
		/// 
		///插件类型，datasource-transform
		///</summary>
		public string type
		{
			get
			{
				return this.b;
			}
			private set
			{
				this.b=value;
			}
		}
		/// <summary>
		/// 
		///插件优先级
		///</summary>
		public double priority
		{
			get
			{
				return this.c;
			}
			private set
			{
				this.c=value;
			}
		}
		/// <summary>
		/// 
		///查找插件的接口
		///@param name 插件名称
		///
		///</summary>
		public IQueryInterface queryInterface(string name)
		{
			// Answers for both the generic transform name and "bin"; any other name yields null.
			if(name=="datasource-transform"||name=="bin")
			{
				return this;
			}
			return null;
		}
		/// <summary>
		/// Returns null, so no field is added, in these cases: field, bin or outputAs is missing;
		/// field is empty; the source field is absent; or the source field is neither a
		/// _NumberDataField nor a _DateDataField. A null option throws OptionError, and an outputAs
		/// that already names a schema field throws RuntimeError with FieldExists. The number test
		/// comes first, so a field matching both types becomes a _BinNumberDataField.
		/// </summary>
		private IBinDataField createBinDataField(GrapeCity.DataVisualization.Options.IBinTransformOption option,IDataSchema source)
		{
			if(option==null)
			{
				throw new OptionError(GrapeCity.DataVisualization.ErrorCode.NotContainMinimalOption);
			}
			if(option.field==null)
			{
				return null;
			}
			if(option.bin==null)
			{
				return null;
			}
			if(option.outputAs!=null&&option.outputAs.Length>0)
			{
				if(option.field!=null)
				{
					if(option.field.Length<=0)
					{
						return null;
					}
					IDataField sourceField=source._getDataField(option.field);
					if(sourceField!=null)
					{
						if(sourceField is _NumberDataField)
						{
							if(source._getDataField(option.outputAs)!=null)
							{
								throw new RuntimeError(GrapeCity.DataVisualization.ErrorCode.FieldExists,option.outputAs," from the result of the 'bin' transform did not exist in the data source");
							}
							return new _BinNumberDataField(option,sourceField as _NumberDataField);
						}
						if(sourceField is _DateDataField)
						{
							if(source._getDataField(option.outputAs)!=null)
							{
								throw new RuntimeError(GrapeCity.DataVisualization.ErrorCode.FieldExists,option.outputAs," from the result of the 'bin' transform did not exist in the data source");
							}
							return new _BinDateDataField(option,sourceField as _DateDataField);
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Shared instance for callers that do not need their own plugin object.
		/// </summary>
		public static readonly _BinDataSourceTransformPlugin _defaultPlugin=new _BinDataSourceTransformPlugin();

	}
	/// <summary>
	/// Calculate transform plugin: it evaluates a formula against every data item of the selected
	/// sources. The result is written onto each item under outputAs, and a field describing the
	/// result type is registered in the schema.
	/// </summary>
	public class _CalculateDataSourceTransformPlugin:IDataSourceTransform,IQueryInterface,IPlugin
	{
		private string bnr;
		private string b;
		private double c;
		public _CalculateDataSourceTransformPlugin()
		{
			this.name="";
			this.type="";
			this.priority=0;
		}
		/// <summary>
		/// 
		///插件名称
		///</summary>
		public string name
		{
			get
			{
				return bnr;
			}
			private set
			{
				bnr=value;
			}
		}
		/// <summary>
		/// 
		///插件类型，datasource-transform
		///</summary>
		public string type
		{
			get
			{
				return this.b;
			}
			private set
			{
				this.b=value;
			}
		}
		/// <summary>
		/// 
		///插件优先级
		///</summary>
		public double priority
		{
			get
			{
				return this.c;
			}
			private set
			{
				this.c=value;
			}
		}
		/// <summary>
		/// 
		///转换数据
		///@param dataSourceDictionary 当前数据集
		///@param option 转换插件的选项
		///@param pluginCollection 当前渲染上下文插件集合，用于格式化或者比较
		///
		///</summary>
		public void transform(IDataSourceDictionary dataSourceDictionary,GrapeCity.DataVisualization.Options.ITransformOption option,PluginCollection pluginCollection=null)
		{
			// Only data sources implementing IDataSourceWithDataItemIndex are processed, because
			// their items are enumerated below. The names filter then works as in the bin plugin.
			if(option is GrapeCity.DataVisualization.Options.ICalculateTransformOption)
			{
				GrapeCity.DataVisualization.Options.ICalculateTransformOption calculateOption=option as GrapeCity.DataVisualization.Options.ICalculateTransformOption;
				System.Collections.Generic.List<string> names=option.names;
				foreach(var dataSource in dataSourceDictionary._getDataSources())
				{
					if(dataSource is IDataSourceWithDataItemIndex)
					{
						IDataSourceWithDataItemIndex dsWithIndex=dataSource as IDataSourceWithDataItemIndex;
						if(names!=null&&(dataSource._schema._name==null||GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(names,dataSource._schema._name)<0))
						{
							continue;
						}
						string fomulaText=calculateOption.calculate;
						// The formula is parsed once per data source with the shared default
						// engine, and the parsed expression is reused for every item.
						_ExcelSyntaxEngine syntaxEngine=_ExcelSyntaxEngine._defaultSyntaxEngine();
						ISyntaxExpression expression=syntaxEngine.parse(fomulaText);
						IDataField field=null;
						foreach(var dataItem in dsWithIndex._items)
						{
							// Each item is wrapped in a _DataItemIdentifierProxy and evaluated
							// together with pluginCollection. The converted result is stored on
							// the item itself.
							_DataItemIdentifierProxy proxy=new _DataItemIdentifierProxy(dataItem);
							GrapeCity.DataVisualization.Options.DataValueType value=syntaxEngine.evaluate(expression,proxy,null,pluginCollection);
							_Utility._setPropertyValue(dataItem,calculateOption.outputAs,_DataValueConverter._toObject(value));
							// The field type is inferred from the first item only; later items
							// never change it. With no items, field stays null and null is what
							// gets set.
							if(field==null)
							{
								field=this.getDataField(dataItem,calculateOption.outputAs,dataSource);
							}
						}
						// This clash check runs after every item has been written. When outputAs
						// already names a field, the items already carry the computed property at
						// the moment RuntimeError is thrown.
						if(dataSource._schema._getDataField(calculateOption.outputAs)==null)
						{
							dataSource._schema._setDataField(calculateOption.outputAs,field);
						}
						else
						{
							throw new RuntimeError(GrapeCity.DataVisualization.ErrorCode.FieldExists,calculateOption.outputAs,"Field already exists in dataSourceDictionary");
						}
					}
				}
			}
		}
		/// <summary>
		/// Inside the INullDataField branch, the kind follows the value just written under
		/// outputAs. Numbers give _NumberDataField and strings _StringDataField. Date instances
		/// with a non-NaN time value give _DateDataField, and booleans give _BooleanDataField. Any
		/// other value, including null, leaves the initial _NullDataField.
		/// </summary>
		private IDataField getDataField(object dataItem,string outputAs,IDataSource dataSource)
		{
			IDateStringParser dateParser=null;
			string sourceName=dataSource._schema._name;
			var val=_Utility._getPropertyValue(dataItem,outputAs);
			IDataField resultField=new _NullDataField(outputAs,sourceName);
			if(resultField is INullDataField)
			{
				if(GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(val)=="number")
				{
					resultField=new _NumberDataField(outputAs,sourceName);
				}
				else if(GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(val)=="string")
				{
					if(dateParser==null||dateParser._parseDate(val as string)==null)
					{
						resultField=new _StringDataField(outputAs,sourceName);
					}
					else
					{
						resultField=new _DateDataField(outputAs,sourceName,dateParser);
					}
				}
				else
				{
					if(val is GrapeCity.DataVisualization.TypeScript.Date&&!GrapeCity.DataVisualization.TypeScript.Functions.isNaN((val as GrapeCity.DataVisualization.TypeScript.Date).valueOf()))
					{
						resultField=new _DateDataField(outputAs,sourceName,dateParser);
					}
					else if(GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(val)=="boolean")
					{
						resultField=new _BooleanDataField(outputAs,sourceName);
					}
				}
			}
			return resultField;
		}
		public IQueryInterface queryInterface(string name)
		{
			// Answers for both the generic transform name and "calculate"; any other name yields
			// null.
			if(name=="datasource-transform"||name=="calculate")
			{
				return this;
			}
			return null;
		}
		public static readonly _CalculateDataSourceTransformPlugin _defaultPlugin=new _CalculateDataSourceTransformPlugin();

	}
}
