namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Iterator over symbol definitions that can be reset and stepped with a take flag.
    /// </summary>
    public interface ISymbolDefinitionIterator
    {
        void reset();
        ISymbolDefinition next(bool take);
    }
}
