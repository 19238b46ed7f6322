using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 符号定义迭代器
	/// </summary>
	public class SymbolDefinitionIterator : ISymbolDefinitionIterator
    {
        private readonly ISymbolDefinitionProvider provider;

        private double index;

        public SymbolDefinitionIterator(ISymbolDefinitionProvider provider)
        {
            this.provider = provider;
            this.index = 0;
        }

        /// <summary>
        /// 获取下一个
        /// </summary>
        /// <param name="take">是否索引+1</param>
        public ISymbolDefinition next(bool take)
        {
            var i = this.index;
            if (take)
            {
                this.index += 1;
            }
            return this.provider.getSymbolDefinitionWithIndex(i);
        }

        public void reset()
        {
            this.index = 0;
        }

		public IQueryInterface queryInterface(string name)
        {
            return null;
        }
	}
}
