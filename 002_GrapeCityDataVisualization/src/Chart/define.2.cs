/*
 * Declares callbacks that compare a previous and a current data value during aggregation, fold
 * data values into an accumulator of type T, compare two items of one type, and visit array
 * elements along with their index.
 */
using GrapeCity.DataVisualization.TypeScript;
using TDate = GrapeCity.DataVisualization.TypeScript.Date;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate  bool AggregateCompareCallback(Options.DataValueType prev, Options.DataValueType cur);
    public delegate T AggregateReduceCallback<T>(T prev, Options.DataValueType cur);
    public delegate bool CompareCallback<T>(T a, T b);
    public delegate void EnumerateArrayCallback<T>(T value, int index);
}
