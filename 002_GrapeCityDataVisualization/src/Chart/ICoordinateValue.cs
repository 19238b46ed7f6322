/*
 * A mutable x and y coordinate with a center flag, string form and clone; a second interface holds
 * an expression string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateValue : IQueryInterface
    {
        double x { get; set; }
        double y { get; set; }

        bool _center();

        string _toString();
        /// <summary>
        /// Returns a new coordinate value of the same interface.
        /// </summary>
        ICoordinateValue _clone();
    }

    public interface ICoordinateValueExpression
    {
        string _expression { get; }
    }
}
