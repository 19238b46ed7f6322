/*
 * Makes the box symbol available as a plugin. The builder carries the name
 * "_boxSymbolDefinitionBuilder", the type "box" and priority 28. It returns a new
 * _BoxSymbolDefinition on each buildSymbolDefinition call. It answers interface queries with
 * itself, and one shared instance lives in a static readonly field.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 正方形的符号定义构造器
    /// </summary>
    public class _BoxSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// name
        /// </summary>
        public string name
        {
            get;
            private set;
        }

        /// <summary>
        /// 符号类型
        /// </summary>
        public string type
        {
            get;
            private set;
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public double priority
        {
            get;private set;
        }

        public _BoxSymbolDefinitionBuilder()
        {
            this.name = "_boxSymbolDefinitionBuilder";
            this.priority = 28;
            this.type = "box";
        }

        /// <summary>
        /// 构建一个正方形的符号定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
			// A fresh definition is returned on every call, so no two callers share one definition
			// object.
			return new _BoxSymbolDefinition();
        }
        

		/// <summary>
		/// 查询查询接口
		/// </summary>
		public IQueryInterface queryInterface(string name)
        {
            // Only these two exact, case-sensitive names return this builder. Any other name, null
            // included, gets null.
            if(name== "iSymbolDefinitionBuilder" || name == "_boxSymbolDefinitionBuilder")
            {
                return this;
            }
           
            return null;
        }


        /// <summary>
        /// 符号定义建筑器
        /// </summary>
        public static readonly _BoxSymbolDefinitionBuilder _boxSymbolDefinitionBuilder = new _BoxSymbolDefinitionBuilder();
    }

}
