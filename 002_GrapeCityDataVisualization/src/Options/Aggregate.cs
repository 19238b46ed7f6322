namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The values are explicit, and each matches the camelCase name in its trailing comment. Keep
    /// the number and the name in step.
    /// </summary>
    public enum Aggregate
    {
        First = 0,// "first",
        Sum = 1,  // "sum",
        Count = 2,// "count",
        Average = 3,// "average",
        Max = 4,// "max",
        Min = 5,// "min",
        Range = 6,// "range",
        StandardDeviation = 7,// "standardDeviation",
        Variance = 8,// "variance",
        PopulationStandardDeviation = 9,// "populationStandardDeviation",
        PopulationVariance = 10,// "populationVariance",
        CountOfAll = 11,// "countOfAll",
        CountDistinct = 12,// "countDistinct",
        Last = 13,// "last"
        None = 14,// "none"
    }
}
