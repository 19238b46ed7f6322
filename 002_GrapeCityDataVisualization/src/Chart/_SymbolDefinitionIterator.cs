/*
 * Walks a symbol definition provider by index: next returns the definition at the current position
 * and advances only when take is true.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolDefinitionIterator : ISymbolDefinitionIterator
    {
        private readonly ISymbolDefinitionProvider _symbolDefinitionProvider;
        private double _index;
        public _SymbolDefinitionIterator(ISymbolDefinitionProvider provider)
        {
            this._symbolDefinitionProvider = provider;
            this._index = 0;
        }
        /// <summary>
        /// Reads before advancing: from a fresh start, next(false) and next(true) both return index
        /// 0, and a following next(true) returns index 1.
        /// </summary>
        public ISymbolDefinition next(bool take)
        {
            double index = this._index;
            if (take)
            {
                this._index += 1;
            }
            return this._symbolDefinitionProvider.getSymbolDefinitionWithIndex(index);
        }
        public void reset()
        {
            this._index = 0;
        }
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
