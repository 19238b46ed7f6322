/*
 * Shape prototype whose text can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelShapePrototype : IShapePrototype
    {
        string _getText();
        void _setText(string value);
    }
}
