/*
 * Declares a bar point view with a bounding rectangle, an alternate flag, and x and y domain
 * values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarCartesianPointView : ICartesianPointView, IRectangleView, IBoundingRectangle
    {
        bool _isAlternate();

        /// <summary>
        /// widthRate is optional and nullable.
        /// </summary>
        IDataDomain _getXDomainValues(double? widthRate = null);

        IDataDomain _getYDomainValues();
    }
}
