/*
 * Data label view with a label shape and transform info.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelFrame : IDataLabelView
    {
        ILabelShapePrototype _labelShape();

        ITransformInfo _getTransformInfo();
    }
}
