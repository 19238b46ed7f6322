/*
 * Classifies values as unknown, object, string, number, boolean, date or array, with Unknown as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum DataType
    {
        Unknown = 0,
        Object = 1,
        String = 2,
        Number = 3,
        Boolean = 4,
        Date = 5,
        Array = 6,
    }
}
