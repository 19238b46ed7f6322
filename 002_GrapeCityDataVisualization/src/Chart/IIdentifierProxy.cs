/*
 * Looks up the value bound to an identifier name and returns it as an untyped object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierProxy : IQueryInterface
    {
        object getIdentifierValue(string identifier);
    }
}
