namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
	public class _DataItemIdentifierProxy:IIdentifierProxy,IQueryInterface
	{
		private readonly object dataItem;
		/// <summary>
		/// 
		///@constructor
		///
		///</summary>
		public _DataItemIdentifierProxy(object dataItem)
		{
			this.dataItem=dataItem;
		}
		public object getIdentifierValue(string identifier)
		{
			if(identifier=="_DATA_ITEM_")
			{
				return this.dataItem;
			}
			if(identifier.Length>"_DATA_ITEM_".Length)
			{
				if(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(identifier,0,"_DATA_ITEM_".Length)=="_DATA_ITEM_")
				{
					if(this.dataItem!=null)
					{
						_AnyValueBinding binding=new _AnyValueBinding(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(identifier,"_DATA_ITEM_".Length));
						return binding._getValue(this.dataItem);
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 
		///查找插件的接口
		///@param name 插件名称
		///
		///</summary>
		public IQueryInterface queryInterface(string name)
		{
			if(name=="expression-identifier-proxy")
			{
				return this;
			}
			return null;
		}
	}
}
