/*
 * Chooses how the error amount is given: standard deviation, standard error, percentage, fixed or
 * custom.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ErrorBarErrorType
    {
        StandardDeviation = 0,
        StandardError = 1,
        Percentage = 2,
        Fixed = 3,
        Custom = 4,
    }
}
