/*
 * IRadialSmartDataLabelView represents a smart radial data label,
 * which has like properties with normal smart data label,
 * but other smart logic is different.
 */


namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialSmartDataLabelView :
        IDataLabelView,
        IOverlapLabelView, ILabelView, IView, IQueryInterface,
        IViewModel
    {
        /// <summary>
        /// Returns null when the label has no angle assigned.
        /// </summary>
        double? _getAngle();

        void _setPosition(double value);

        /// <summary>
        /// Current bounding rectangle of the label, used for overlap checks.
        /// </summary>
        IRectangle _rectangle();
        double? _getOffset();
        void _setOffset(double? value);

        /// <summary>
        /// Shifts the label vertically by y. keepradius asks the implementation to keep the label's
        /// distance from the centre; the bool result reports the outcome.
        /// </summary>
        bool _offsety(double y, bool keepradius);
    }

}
