/*
 * Makes the diamond symbol available as a plugin. The builder carries the name
 * "_diamondSymbolDefinitionBuilder", the type "diamond" and priority 32. It hands out a new
 * _DiamondSymbolDefinition on each buildSymbolDefinition call. It returns itself for its two query
 * names, and one shared instance is kept in a static readonly field.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 菱形的符号定义构造器
    /// </summary>
    public class _DiamondSymbolDefinitionBuilder : ISymbolDefinitionBuilder, IQueryInterface, IPlugin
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

        public _DiamondSymbolDefinitionBuilder()
        {
            this.name = "_diamondSymbolDefinitionBuilder";
            this.priority = 32;
            this.type = "diamond";
        }

        /// <summary>
        /// 构建一个菱形的符号定义
        /// </summary>
        public ISymbolDefinition buildSymbolDefinition()
        {
			// Each call yields its own definition object.
			return new _DiamondSymbolDefinition();
        }
        

		/// <summary>
		/// 查询查询接口
		/// </summary>
		public IQueryInterface queryInterface(string name)
        {
            // Only these two exact, case-sensitive names return this builder. Anything else,
            // including null, yields null.
            if(name== "iSymbolDefinitionBuilder" || name == "_diamondSymbolDefinitionBuilder")
            {
                return this;
            }
           
            return null;
        }


        /// <summary>
        /// 符号定义建筑器
        /// </summary>
        public static readonly _DiamondSymbolDefinitionBuilder _diamondSymbolDefinitionBuilder = new _DiamondSymbolDefinitionBuilder();
    }

}
