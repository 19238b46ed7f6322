/*
 * Cartesian group paired with a settable mirror group, a mirror dimension and a direction flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianMirrorGroupDataModel : ICartesianGroupDataModel
    {
        ICartesianMirrorGroupDataModel _mirrorGroup { get; set; }

        IDetailValue _mirrorDimension();

        bool _isForwardDirection();
    }
}
