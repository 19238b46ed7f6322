namespace GrapeCity.DataVisualization.Options
{
    public interface ISymbolItemOption : IOption
    {
        /// data value. (matched with value[]).
        DataValueType data { get; set; }

        /// SymbolShape.
        ISymbolShapeOption shape { get; set; }

        /// <summary>
        /// Chooses whether data is matched by item index or by data value.
        /// </summary>
        SymbolItemType type { get; set; }

    }
}
