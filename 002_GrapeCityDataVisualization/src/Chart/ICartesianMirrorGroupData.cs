/*
 * Group data that can point to a mirror group of the same type and report direction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianMirrorGroupData : ICartesianGroupData
    {
        /// <summary>
        /// Settable and of the same interface, so two groups can refer to each other.
        /// </summary>
        ICartesianMirrorGroupData _mirrorGroup { get; set; }
        IDetailValue _mirrorDimension();
        bool _isForwardDirection();
    }
}
