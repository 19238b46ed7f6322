/*
 * A shape prototype that holds text, which can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelShapePrototype: IShapePrototype
    {
        string _getText();
        void _setText(string value);
    }
}
