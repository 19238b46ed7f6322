namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Gives symbol definitions in sequence; reset starts the sequence over.
    /// </summary>
    internal interface ISymbolDefinitionIterator
    {
        void reset();
        ISymbolDefinition next(bool take);
    }
}
