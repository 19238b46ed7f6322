/*
 * Resolves expression identifiers against one data item: "%" returns the item itself, "%.path"
 * reads a value from it through a binding, and anything else returns null.
 */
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
			if(identifier=="%")
			{
				return this.dataItem;
			}
			// The length must exceed two, so "%." alone returns null; for "%.sales" the binding
			// receives "sales".
			if(identifier.Length>"%.".Length)
			{
				if(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(identifier,0,"%.".Length)=="%.")
				{
					// With a null item, no binding is built and null is returned.
					if(this.dataItem!=null)
					{
						_AnyValueBinding binding=new _AnyValueBinding(GrapeCity.DataVisualization.TypeScript.StringExtension.substring(identifier,"%.".Length));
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
			// Any other name returns null.
			if(name=="expression-identifier-proxy")
			{
				return this;
			}
			return null;
		}
	}
}
