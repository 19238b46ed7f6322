namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolDefinitionIterator : ISymbolDefinitionIterator
    {
        readonly ISymbolDefinitionProvider _provider;

        double _index;

        public _SymbolDefinitionIterator(ISymbolDefinitionProvider provider)
        {
            _provider = provider;
            _index = dp.d(0);
        }

        public ISymbolDefinition next(bool take)
        {
            double pivot = _index;
            if (take)
            {
                _index += dp.d(1);
            }
            return _provider.getSymbolDefinitionWithIndex(pivot);
        }

        public void reset()
        {
            _index = dp.d(0);
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
